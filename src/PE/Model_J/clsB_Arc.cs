/*
 * Computes bar lists, plan areas and quantity formula strings for a region that is a quarter disc
 * of radius R, or a right triangle with legs L and H when R is 0, optionally widened by straight
 * strips OutX and OutY. Each stepped bar method first emits one grouped entry for the straight
 * strip, then walks bar positions across the curved or sloped part, sizing each from GetLen_OutH
 * or the GetWaistLen helpers. The X and Y methods mirror each other, swapping L with H, B1–B4 with
 * H1–H4 and OutX with OutY. Counts are scaled by Num, and the area methods feed the volume and
 * template expression strings.
 */
using System;
using PE.GJ;
using PE.Para;
using PE.Format;
namespace PE.Model_J
{
	/// <summary>
	/// 异形梁对象类clsB_Arc的摘要说明。
	/// </summary>
	public class clsB_Arc:clsB
	{
		public int OutX=0;
		public int OutY=0;
		public int R=0;
		public int Hc=0;
		public string T_Concrete="";
		public string T_Template="";
		public clsB_Arc()
		{
		}
		#region 底筋计算
		/// <summary>
		/// With OutY&gt;0, one entry of length L+OutX covers the strip, with its count formula kept
		/// in NumWffs; then one entry of Num pieces is added per position through the remaining
		/// depth.
		/// </summary>
		public clsJCollection GetJCollection_DiJin_X(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection jc=new clsJCollection();
			int r=R;
			int jlen=0;
			int jnum=0;
			clsSingleJ j=new clsSingleJ();
			int begin=H3+50;
			// end adds R-H to every position; with R=0 it is zeroed so GetWaistLen_X gets the raw
			// position.
			int end=r-H;
			if(r==0)end=0;
			if(OutY>0)
			{
				jnum=Project.clsPub.GetJNum("取整",OutY-H3-50,p_tag.TagJ.JMSpace);
				j=GetSingleJ_DiJin(L+OutX,B1,B2,B3,B4,p_tag.TagJ,p_CI);
				j.Name="横向底筋";
				j.Num=jnum*Num;
				j.NumWffs=Project.clsPub.GetNumWffs("取整",OutY.ToString()+"-"+H3.ToString()+"-50",p_tag.TagJ.JMSpace);
				j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				jc.Add(j);
				// begin is how far the first stepped bar sits past the strip: 0 when the spacing
				// fills OutY-H3-50 exactly, otherwise with OutY=1100, H3=200, spacing 150 and a
				// count of 5 it is 6*150+50+200-1100=50.
				if(jnum*p_tag.TagJ.JMSpace+50+H3==OutY)
				{
					begin=0;
				}
				else
				{
					begin=(jnum+1)*p_tag.TagJ.JMSpace+50+H3-OutY;
				}
				jnum=Project.clsPub.GetJNum("进位+1",H-begin-H2-50,p_tag.TagJ.JMSpace);
			}
			else
			{
				jnum=Project.clsPub.GetJNum("进位+1",H-H2-H3-100,p_tag.TagJ.JMSpace);
			}
			for(int k=0;k<jnum;k++)
			{
				int waistNum=end+begin+k*p_tag.TagJ.JMSpace;
				// The last position is fixed at H-H2-50 plus end instead of following the step.
				if(k==jnum-1)
				{
					waistNum=end+H-H2-50;
				}
				if(R>0)
				{
					jlen=GetLen_OutH(r,L,waistNum);
				}
				else
				{
					jlen=GetWaistLen_X(waistNum);
				}
				// Zero or negative lengths, such as where the taper has closed, are dropped.
				if(jlen>0)
				{
					j=GetSingleJ_DiJin(jlen+OutX,B1,B2,B3,B4,p_tag.TagJ,p_CI);
					j.Name="横向底筋";
					j.Num=Num;
					jc.Add(j);
				}
			}
			return jc;
		}
		/// <summary>
		/// Mirror of the X method: positions run along L with B2 and B3 as offsets, and lengths use
		/// H, H1–H4 and OutY.
		/// </summary>
		public clsJCollection GetJCollection_DiJin_Y(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection jc=new clsJCollection();
			int r=R;
			int jlen=0;
			int jnum=0;
			clsSingleJ j=new clsSingleJ();
			int begin=B3+50;
			int end=r-L;
			if(r==0)end=0;
			if(OutX>0)
			{
				jnum=Project.clsPub.GetJNum("取整",OutX-B3-50,p_tag.TagJ.JMSpace);
				j=GetSingleJ_DiJin(H+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
				j.Name="纵向底筋";
				j.Num=jnum*Num;
				j.NumWffs=Project.clsPub.GetNumWffs("取整",OutX.ToString()+"-"+B3.ToString()+"-50",p_tag.TagJ.JMSpace);
				j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				jc.Add(j);
				if(jnum*p_tag.TagJ.JMSpace+50+B3==OutX)
				{
					begin=0;
				}
				else
				{
					begin=(jnum+1)*p_tag.TagJ.JMSpace+50+B3-OutX;
				}
				jnum=Project.clsPub.GetJNum("进位+1",L-begin-B2-50,p_tag.TagJ.JMSpace);
			}
			else
			{
				jnum=Project.clsPub.GetJNum("进位+1",L-B2-B3-100,p_tag.TagJ.JMSpace);
			}
			for(int k=0;k<jnum;k++)
			{
				int waistNum=end+begin+k*p_tag.TagJ.JMSpace;
				if(k==jnum-1)
				{
					waistNum=end+L-B2-50;
				}
				if(R>0)
				{
					jlen=GetLen_OutH(r,H,waistNum);
				}
				else
				{
					jlen=GetWaistLen_Y(waistNum);
				}
				if(jlen>0)
				{
					j=GetSingleJ_DiJin(jlen+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
					j.Name="纵向底筋";
					j.Num=Num;
					jc.Add(j);
				}
			}
			return jc;
		}
		#endregion
		#region 普通负筋计算
		/// <summary>
		/// Same stepping as the bottom-bar X method, but bars come from GetSingleJ_FuJin with the
		/// given kind and p_DocKind.
		/// </summary>
		public clsJCollection GetJCollection_FuJin_X(string p_FuJinKind,string p_DocKind,clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection jc=new clsJCollection();
			int r=R;
			int jlen=0;
			int jnum=0;
			clsSingleJ j=new clsSingleJ();
			int begin=H3+50;
			int end=r-H;
			if(r==0)end=0;
			if(OutY>0)
			{
				jnum=Project.clsPub.GetJNum("取整",OutY-H3-50,p_tag.TagJ.JMSpace);
				j=GetSingleJ_FuJin(p_FuJinKind,p_DocKind,L+OutX,B1,B2,B3,B4,p_tag.TagJ,p_CI);
				j.Name="横向负筋";
				j.Num=jnum*Num;
				j.NumWffs=Project.clsPub.GetNumWffs("取整",OutY.ToString()+"-"+H3.ToString()+"-50",p_tag.TagJ.JMSpace);
				j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				jc.Add(j);
				if(jnum*p_tag.TagJ.JMSpace+50+H3==OutY)
				{
					begin=0;
				}
				else
				{
					begin=(jnum+1)*p_tag.TagJ.JMSpace+50+H3-OutY;
				}
				jnum=Project.clsPub.GetJNum("进位+1",H-begin-H2-50,p_tag.TagJ.JMSpace);
			}
			else
			{
				jnum=Project.clsPub.GetJNum("进位+1",H-H2-H3-100,p_tag.TagJ.JMSpace);
			}
			for(int k=0;k<jnum;k++)
			{
				int waistNum=end+begin+k*p_tag.TagJ.JMSpace;
				if(k==jnum-1)
				{
					waistNum=end+H-H2-50;
				}
				if(R>0)
				{
					jlen=GetLen_OutH(r,L,waistNum);
				}
				else
				{
					jlen=GetWaistLen_X(waistNum);
				}
				if(jlen>0)
				{
					j=GetSingleJ_FuJin(p_FuJinKind,p_DocKind,jlen+OutX,B1,B2,B3,B4,p_tag.TagJ,p_CI);
					j.Name="横向负筋";
					j.Num=Num;
					jc.Add(j);
				}
			}
			return jc;
		}
		/// <summary>
		/// Overload giving one entry of fixed length p_tagLen whose count spans H+OutY less H2, H3
		/// and 100; it passes "0-0" and uses B4 and B3 as end values.
		/// </summary>
		public clsJCollection GetJCollection_FuJin_X(string p_FuJinKind,string p_DocKind,int p_tagLen,clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection jc=new clsJCollection();
			int jnum=Project.clsPub.GetJNum("进位+1",H+OutY-H2-H3-100,p_tag.TagJ.JMSpace);
			clsSingleJ j=GetSingleJ_FuJin(p_FuJinKind,"0-0",p_tagLen,B4,B3,p_tag.TagJ,p_CI);
			j.Name="横向负筋";
			j.Num=jnum*Num;
			j.NumWffs=Project.clsPub.GetNumWffs("进位+1",H.ToString()+"+"+OutY.ToString()+"-"+H2.ToString()+"-"+H3.ToString()+"-100",p_tag.TagJ.JMSpace);
			j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			jc.Add(j);
			return jc;
		}
		public clsJCollection GetJCollection_FuJin_Y(string p_FuJinKind,string p_DocKind,clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection jc=new clsJCollection();
			int r=R;
			int jlen=0;
			int jnum=0;
			clsSingleJ j=new clsSingleJ();
			int begin=B3+50;
			int end=r-L;
			if(r==0)end=0;
			if(OutX>0)
			{
				jnum=Project.clsPub.GetJNum("取整",OutX-B3-50,p_tag.TagJ.JMSpace);
				j=GetSingleJ_FuJin(p_FuJinKind,p_DocKind,H+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
				j.Name="纵向负筋";
				j.Num=jnum*Num;
				j.NumWffs=Project.clsPub.GetNumWffs("取整",OutX.ToString()+"-"+B3.ToString()+"-50",p_tag.TagJ.JMSpace);
				j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				jc.Add(j);
				if(jnum*p_tag.TagJ.JMSpace+50+B3==OutX)
				{
					begin=0;
				}
				else
				{
					begin=(jnum+1)*p_tag.TagJ.JMSpace+50+B3-OutX;
				}
				jnum=Project.clsPub.GetJNum("进位+1",L-begin-B2-50,p_tag.TagJ.JMSpace);
			}
			else
			{
				jnum=Project.clsPub.GetJNum("进位+1",L-B2-B3-100,p_tag.TagJ.JMSpace);
			}
			for(int k=0;k<jnum;k++)
			{
				int waistNum=end+begin+k*p_tag.TagJ.JMSpace;
				if(k==jnum-1)
				{
					waistNum=end+L-B2-50;
				}
				if(R>0)
				{
					jlen=GetLen_OutH(r,H,waistNum);
				}
				else
				{
					jlen=GetWaistLen_Y(waistNum);
				}
				if(jlen>0)
				{
					j=GetSingleJ_FuJin(p_FuJinKind,p_DocKind,jlen+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
					j.Name="纵向负筋";
					j.Num=Num;
					jc.Add(j);
				}
			}
			return jc;
		}
		/// <summary>
		/// Fixed-length Y overload: the count spans L+OutX less B2, B3 and 100, with H4 and H3 as
		/// end values.
		/// </summary>
		public clsJCollection GetJCollection_FuJin_Y(string p_FuJinKind,string p_DocKind,int p_TagLen,clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection jc=new clsJCollection();
			int jnum=Project.clsPub.GetJNum("进位+1",L+OutX-B2-B3-100,p_tag.TagJ.JMSpace);
			clsSingleJ j=GetSingleJ_FuJin(p_FuJinKind,"0-0",p_TagLen,H4,H3,p_tag.TagJ,p_CI);
			j.Name="纵向负筋";
			j.Num=jnum*Num;
			j.NumWffs=Project.clsPub.GetNumWffs("进位+1",L.ToString()+"+"+OutX.ToString()+"-"+B2.ToString()+"-"+B3.ToString()+"-100",p_tag.TagJ.JMSpace);
			j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			jc.Add(j);
			return jc;
		}
		/// <summary>
		/// Counts bars along the curved or sloped edge: GetLen_Arc plus both extensions, less B3,
		/// H3 and 100.
		/// </summary>
		public clsJCollection GetJCollection_FuJin_Arc(string p_FuJinKind,string p_DocKind,int p_TagLen,clsTag p_tag,clsCaleInfo p_CI)
		{
			int arcLen=GetLen_Arc();
			clsJCollection jc=new clsJCollection();
			int jnum=Project.clsPub.GetJNum("进位+1",arcLen+OutX+OutY-B3-H3-100,p_tag.TagJ.JMSpace);
			clsSingleJ j=GetSingleJ_FuJin(p_FuJinKind,"0-0",p_TagLen,H4,H3,p_tag.TagJ,p_CI);
			j.Name="负筋";
			j.Num=jnum*Num;
			j.NumWffs=Project.clsPub.GetNumWffs("进位+1",arcLen.ToString()+"+"+OutX.ToString()+"+"+OutY.ToString()+"-"+B3.ToString()+"-"+H3.ToString()+"-100",p_tag.TagJ.JMSpace);
			j.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			jc.Add(j);
			return jc;
		}
		#endregion
		#region 分布筋
		/// <summary>
		/// Resolves per-side lengths and end styles from the X and Y tag strings, then builds up to
		/// three groups through the overload: along H+OutY, along L+OutX and along the arc edge,
		/// each only when the lengths it needs are positive.
		/// </summary>
		public clsJCollection GetJCollection_FenBuJin(int p_Kind_X,string p_J_F_X,int p_Kind_Y,string p_J_F_Y,clsTag p_tag,clsCaleInfo p_CI)
		{
            clsJCollection jc=new clsJCollection();
            clsTag tag=new clsTag(p_J_F_X);
			string manners_B="";
			string manners_X="";
			string manners_R="";
			string manners_Y="";

			int num_B = 0;
			int num_T = 0;
			int num_L = 0;
			int num_R = 0;
			
			string[] xy;
			// Kinds 0, 1 and 2 map to "1-1", "0-1" and "0-0"; any other value leaves the style
			// empty.
			if(p_Kind_X==0)
			{
				manners_X="1-1";
			}
			else if(p_Kind_X==1)
			{
				manners_X="0-1";
			}
			else if(p_Kind_X==2)
			{
				manners_X="0-0";
			}
			manners_B=manners_X;
			// A two-part tag "a+b" is split on '+': the first part sets num_B, num_R and their
			// style (JMRamus -1 gives "0-1", -2 gives "0-0"), the second sets num_T and the X
			// style.
			if(tag.TagJList.Count==2)
			{
				xy=p_J_F_X.Split(new char[]{'+'});
				tag=new clsTag(xy[0]);
				num_B=tag.TagJ.Len;
				if(tag.TagJ.JMRamus==-1)
				{
					manners_B="0-1";
				}
				else if(tag.TagJ.JMRamus==-2)
				{
					manners_B="0-0";
				}
				num_R=tag.TagJ.Len;
				manners_R=manners_B;

				tag=new clsTag(xy[1]);
				num_T=tag.TagJ.Len;
				if(tag.TagJ.JMRamus==-1)
				{
					manners_X="0-1";
				}
				else if(tag.TagJ.JMRamus==-2)
				{
					manners_X="0-0";
				}
			}
			else
			{
				// A single tag gives num_B and num_T the same length; a length of 0 leaves both at
				// 0, which suppresses every group needing them.
				if(tag.TagJ.Len>0)
				{
					num_B=tag.TagJ.Len;
					num_T=tag.TagJ.Len;
				}
			}
			tag=new clsTag(p_J_F_Y);
			if(p_Kind_Y==0)
			{
				manners_Y="1-1";
			}
			else if(p_Kind_Y==1)
			{
				manners_Y="0-1";
			}
			else if(p_Kind_Y==2)
			{
				manners_Y="0-0";
			}
			// A two-part Y tag overrides num_B and num_R taken from X; its second part sets num_L
			// and the Y style.
			if(tag.TagJList.Count==2)
			{
				xy=p_J_F_Y.Split(new char[]{'+'});
				tag=new clsTag(xy[0]);
				num_R=tag.TagJ.Len;
				if(tag.TagJ.JMRamus==-1)
				{
					manners_R="0-1";
				}
				else if(tag.TagJ.JMRamus==-2)
				{
					manners_R="0-0";
				}
				num_B=tag.TagJ.Len;
				manners_B=manners_R;

				tag=new clsTag(xy[1]);
				num_L=tag.TagJ.Len;
                if (tag.TagJ.JMRamus == -1)
				{
					manners_Y="0-1";
				}
				else if(tag.TagJ.JMRamus==-2)
				{
					manners_Y="0-0";
				}
			}
			else
			{
				if(tag.TagJ.Len>0)
				{
					// A single Y tag fills num_R only if X left it at 0, but always sets num_L.
					if(num_R==0)
					{
						num_R=tag.TagJ.Len;
					}
					num_L=tag.TagJ.Len;
				}
			}
			// If neither tag was two-part, the right side takes the Y style.
			if(manners_R=="")
			{
				manners_R=manners_Y;
			}
			if(num_T>0&&num_R>0&&num_L>0)
			{
				clsJCollection BottonH=GetJCollection_FenBuJin(H+OutY,
					H1,H2,H3,H4,
					B4,B3,
					manners_X,num_T,
					p_tag,p_CI,
					manners_R,num_R,
					manners_Y,num_L);
				jc.Add(BottonH);
			}
			if(num_L>0&&num_B>0&&num_T>0)
			{
				clsJCollection BottonW=GetJCollection_FenBuJin(L+OutX,
					B1,B2,B3,B4,
					H4,H3,
					manners_Y,num_L,
					p_tag,p_CI,
					manners_B,num_B,
					manners_X,num_T);
				jc.Add(BottonW);
			}
			if(num_B>0&&num_L>0)
			{
				clsJCollection BottonArc=GetJCollection_FenBuJin(GetLen_Arc()+OutX+OutY,
					H4,H3,B3,B4,
					B1,B2,
					manners_B,num_B,
					p_tag,p_CI,
					manners_Y,num_L,
					manners_Y,num_L);
				jc.Add(BottonArc);
			}
			return jc;
		}
		#endregion
		#region 计算各种长度
		/// <summary>
		/// In mm: quarter circumference less the straight parts R-L and R-H, e.g. R=3000, L=2000,
		/// H=2500 gives about 18850/4=4712, less 1000 and 500, so 3212; with R=0 the hypotenuse,
		/// e.g. L=3000, H=4000 gives 5000.
		/// </summary>
		public int GetLen_Arc()
		{
			int arcLen=0;
			if(R>0)
			{
				arcLen=Project.clsPub.ROUND(2*System.Math.PI*R);
				arcLen=arcLen/4-(R-L)-(R-H);
			}
			else
			{
				arcLen=Project.clsPub.ROUND(System.Math.Sqrt(L*L+H*H));
			}
			return arcLen;
		}
		/// <summary>
		/// Length at position p_W of a line tapering from H to 0 across L: H*(L-p_W)/L, truncated,
		/// e.g. L=3000, H=2000, p_W=1000 gives 1333; L=0 returns 0 instead of dividing by zero.
		/// </summary>
		private int GetWaistLen_Y(int p_W)
		{
			int i=H*(L-p_W);
			if(L==0)return 0;
			int j=i/L;
			return j;
		}
		/// <summary>
		/// X form L*(H-p_W)/H, e.g. L=3000, H=2000, p_W=500 gives 2250; H=0 returns 0.
		/// </summary>
		private int GetWaistLen_X(int p_W)
		{
			int i=L*(H-p_W);
			if(H==0)return 0;
			int j=i/H;
			return j;
		}
		#endregion
		#region 计算单元体积
		/// <summary>
		/// Plan area in m² times BH/1000; a T_Concrete starting with an operator is appended as is,
		/// e.g. "-0.3", otherwise joined with "+".
		/// </summary>
		public string GetWffs_V()
		{
			string wffs="";
			double B=(double)this.BH/1000;
			wffs=GetArea().ToString()+"*"+B.ToString();
			if(T_Concrete!="")
			{
				if(Project.clsCaleWorkNum.IsOperator(T_Concrete.Substring(0,1)))
				{
					wffs+=T_Concrete;
				}
				else
				{
					wffs=wffs+"+"+T_Concrete;
				}
			}
			return wffs;
		}
		/// <summary>
		/// Area in m² rounded to 3 places: a quarter disc less strips R(R-L) and R(R-H), adding
		/// back the corner (R-L)(R-H) removed twice, e.g. R=3, L=2, H=2.5 gives
		/// 7.069-3-1.5+0.5=3.069.
		/// </summary>
		private double GetArea_Arc()
		{
			double L_=(double)L/1000;
			double H_=(double)H/1000;
			double R_=(double)R/1000;
			double Area=0;
			if(R==0)
			{
				Area=L_*H_/2;
			}
			else
			{
				Area=System.Math.PI*R_*R_/4;
				Area=Area-R_*(R_-L_)-R_*(R_-H_)+(R_-L_)*(R_-H_);
			}
			return System.Math.Round(Area,3);
		}
		/// <summary>
		/// Same formula enlarged by B1 and H1; a side with no extension also takes B4 or H4.
		/// </summary>
		private double GetArea_Arc_Out()
		{
			double L_=(double)(L+B1)/1000;
			double H_=(double)(H+H1)/1000;
			double R_=(double)(R+B1)/1000;
			if(OutY==0)
			{
				H_=(double)(H+H1+H4)/1000;
			}
			if(OutX==0)
			{
				L_=(double)(L+B1+B4)/1000;
			}
			double Area=0;
			if(R==0)
			{
				Area=L_*H_/2;
			}
			else
			{
				Area=System.Math.PI*R_*R_/4;
				Area=Area-R_*(R_-L_)-R_*(R_-H_)+(R_-L_)*(R_-H_);
			}
			return System.Math.Round(Area,3);
		}
		/// <summary>
		/// Same formula shrunk by B2 and H2, and by B3 or H3 on a side with no extension.
		/// </summary>
		private double GetArea_Arc_In()
		{
			double L_=(double)(L-B2)/1000;
			double H_=(double)(H-H2)/1000;
			double R_=(double)(R-B2)/1000;
			if(OutY==0)
			{
				H_=(double)(H-H2-H3)/1000;
			}
			if(OutX==0)
			{
				L_=(double)(L-B2-B3)/1000;
			}
			double Area=0;
			if(R==0)
			{
				Area=L_*H_/2;
			}
			else
			{
				Area=System.Math.PI*R_*R_/4;
				Area=Area-R_*(R_-L_)-R_*(R_-H_)+(R_-L_)*(R_-H_);
			}
			return System.Math.Round(Area,3);
		}
		public string GetWffs_M()
		{
			double S=GetArea0();
			string wffs=S.ToString();
			if(T_Template!="")
			{
				if(Project.clsCaleWorkNum.IsOperator(T_Template.Substring(0,1)))
				{
					wffs+=T_Template;
				}
				else
				{
					wffs=wffs+"+"+T_Template;
				}
			}
			return wffs;
		}
		/// <summary>
		/// p_caleKind is parsed as a height threshold; when (Hc-BH)/1000 exceeds it, the result is
		/// GetWffs_M evaluated and rounded to 3 places, times JW of the excess over 3, e.g.
		/// "4.5*2"; otherwise empty.
		/// </summary>
		public string GetWffs_M_Superhigh(string p_caleKind)
		{
			string wffs="";
			double lowheight=Project.clsPub.ToDouble(p_caleKind);
			double h=(double)(Hc-this.BH)/1000;
			if(h>lowheight)
			{
				int j=Project.clsPub.JW((h-lowheight)/3);
                double n = Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.GetWffs_M()));
                n = System.Math.Round(n, 3);
				wffs=n.ToString()+"*"+j.ToString();
			}
			return wffs;
		}
		/// <summary>
		/// Arc area plus strips OutX*H and OutY*L and their corner, in m²; e.g. arc 3.069, OutX=0.5
		/// m, OutY=0, H=2.5 gives 4.319.
		/// </summary>
		public double GetArea()
		{
			double a=(double)OutX/1000;
			double b=(double)OutY/1000;
			double L=(double)this.L/1000;
			double H=(double)this.H/1000;
			double S=this.GetArea_Arc()+a*H+b*L+a*b;
			return S;
		}
		/// <summary>
		/// Inner area plus each strip reduced by B3 or H3, its depth also cut by the other side's
		/// H3 or B3 when that side has no extension; the corner counts only when both extensions
		/// exist.
		/// </summary>
		public double GetArea0()
		{
			double a=0;
			double b=0;
			double L=0;
			double H=0;
			double S=this.GetArea_Arc_In();
			if(OutX>0)
			{
				if(OutY>0)
				{
					H=(double)(this.H-this.H2)/1000;
				}
				else
				{
					H=(double)(this.H-this.H2-this.H3)/1000;
				}
				a=((double)OutX-this.B3)/1000;
				S+=a*H;
			}
			if(OutY>0)
			{
				if(OutX>0)
				{
					L=(double)(this.L-this.B2)/1000;
				}
				else
				{
					L=(double)(this.L-this.B2-this.B3)/1000;
				}
				b=((double)OutY-this.H3)/1000;
				S+=b*L;
			}
			if(OutX>0&&OutY>0)
			{
				S+=a*b;
			}
			return S;
		}
		/// <summary>
		/// Unrecognised codes return 0.
		/// </summary>
		public double GetWorkNumParaValue(string p_paraCode)
		{
			double v=0;
			if(p_paraCode=="S0_B")
			{
				return GetArea0();
			}
			if(p_paraCode=="Sz_B")
			{
				return GetArea();
			}
			return System.Math.Round(v,3);
		}
		#endregion
	}
}
