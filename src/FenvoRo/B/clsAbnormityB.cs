/*
 * Builds the rebar packages for one irregular slab part. The constructor reads the part's
 * parameters and the work-level settings into fields. GetGangJPackages then picks a calculation
 * routine by exact match on the part's Name. That routine appends a package to m_JPackages (one
 * per table row for the sloped roof), FillJClass is applied to the list, and the list is returned.
 * Each routine reads shape dimensions, derives bar lengths and count runs in integer arithmetic,
 * and passes them to the Project.clsCaleJ helpers; the bars they return are named, given IDs and
 * added to the last package. Every caleInfo handed to those helpers comes from GetCaleInfo, and
 * m_JPackages is a field, so repeated calls keep appending.
 */
using System;
using System.Collections;
using App;
using PE.Model_J;

namespace FenvoRo.B
{
	/// <summary>
	/// 计算板特殊构件钢筋
	/// </summary>
	public class clsAbnormityB
	{
		/// <summary>
		/// Work context: supplies SavePath when the part is loaded, work-level values such as the
		/// anchor and lap coefficients and the count settings, and the fallback grade, and is
		/// passed into every GetCaleInfo call.
		/// </summary>
		private PE.Work.clsWork m_work;
		/// <summary>
		/// Part ID handed to clsParts so the part's saved parameters can be located; nothing after
		/// the constructor reads it again.
		/// </summary>
		private int m_ID=0;

		/// <summary>
		/// 构件名
		/// </summary>
		private string m_name;
		/// <summary>
		/// 构件个数
		/// </summary>
		private int m_num;
		
		/// <summary>
		/// Integer value of parameter "H". It feeds the bend height CGD and the chair height, and
		/// it is the fallback HD in the sloped roof. The separate string m_BH only goes to
		/// GetCaleInfo.
		/// </summary>
		private int m_H;//构件高度
		/// <summary>
		/// Cover read from "BHC_B". It is subtracted in the bend height, in the cantilever lengths
		/// and count runs, and in the reach of every top-bar edge; with H=120 and BHC=15 the
		/// default bend height is 105.
		/// </summary>
		private int m_BHC;//保护层厚度
		
		/// <summary>
		/// Raw text of "BH_B", passed unchanged to GetCaleInfo; no arithmetic in this class uses
		/// it.
		/// </summary>
		private string m_BH;//板厚
		/// <summary>
		/// Tag text from "FBJ". Every distribution bar made by CaleAngleB, CaleTrapezoid, CaleB_L
		/// and CaleB_T parses this string, so their diameter and spacing come from this part
		/// setting and not from the top bar they accompany.
		/// </summary>
		private string m_FBJ;
		/// <summary>
		/// Bar class looked up from "PartsKind" through the parts configuration. It is set directly
		/// on distribution bars and is applied to the whole list by FillJClass at the end of
		/// GetGangJPackages.
		/// </summary>
		private string m_JClass;
		/// <summary>
		/// Part object that every calculation reads from: plain values through GetParaValue, the
		/// shape values through GetIcoParaValue, and per-row values of its Table through
		/// GetOtherParaValue.
		/// </summary>
		private PE.Parts.clsParts m_parts;
		/// <summary>
		/// The constructor overwrites the initial "1" with the work value of "Coe_Mao", so the
		/// methods always see the work value.
		/// </summary>
		private string m_CoeMao="1";//锚固锚长系数，为了返回钢筋数据后期调整
		/// <summary>
		/// Likewise replaced in the constructor by the work value of "Coe_DaJ" before any method
		/// can use it.
		/// </summary>
		private string m_CoeDaJ="1";//搭接长度系数，为了返回钢筋数据后期调整

		/// <summary>
		/// Count mode from the part's "NumCaleKind". It is used for bottom and top bars and by
		/// AddSingleJ_FenBuJin_WithDaJ. GetSingleJ_FenBuJin and its lap variant read
		/// "NumCaleKind_FBJ" instead, and CaleB_P_2 builds its own mode from a work setting.
		/// </summary>
		private string m_caleNumKind="";
		/// <summary>
		/// Passed on to GetCaleInfo for every bar; the constructor fills it from the work when the
		/// part leaves it empty.
		/// </summary>
		private string m_JKind="";//0光圆，1带肋
		/// <summary>
		/// Result list shared by all routines. Each routine first adds a package and then always
		/// writes to m_JPackages[Count-1], so a package must be added before any bar is appended or
		/// the bars land in the previous one.
		/// </summary>
		private PE.GJ.clsJPackages m_JPackages=new PE.GJ.clsJPackages();
		/// <summary>
		/// All parameter reads happen here, once. The parts object is built from p_icoKind, the
		/// work's SavePath and p_ZID, and its Work is set before any value is read from it. p_name
		/// becomes the package name in every routine except CaleB_P_2, which names packages from
		/// its table rows.
		/// </summary>
		public clsAbnormityB(string p_name,string p_icoKind,int p_ZID,PE.Work.clsWork p_work)
		{
			// Sets a static path on Ruler.clsFunction to the project path before any part data is
			// loaded; being static, it is shared by every user of that class.
			Ruler.clsFunction.PATH=Project.clsPub.Path;	
			this.m_name=p_name;
			this.m_ID=p_ZID;
			this.m_work=p_work;
			this.m_parts=new PE.Parts.clsParts(p_icoKind,p_work.SavePath,this.m_ID);
			this.m_parts.Work=this.m_work;
			// Part count from "Num", used as the package multiplier and as a factor in the chair
			// value.
			this.m_num= Project.clsPub.ToInt(this.m_parts.GetParaValue("Num"));
			this.m_H= Project.clsPub.ToInt(this.m_parts.GetParaValue("H"));
			this.m_BHC=Project.clsPub.ToInt(this.m_parts.GetParaValue("BHC_B"));
			this.m_BH=this.m_parts.GetParaValue("BH_B");
			this.m_FBJ=this.m_parts.GetParaValue("FBJ");

			this.m_CoeMao=this.m_work.GetWorkParaValue("Coe_Mao");

			this.m_CoeDaJ=this.m_work.GetWorkParaValue("Coe_DaJ");

			// The stored PartsKind is not used as a class itself; it is mapped to a bar class
			// through clsPartsKind.
			string p_JCountKind=this.m_parts.GetParaValue("PartsKind");
			PE.Config.clsPartsKind partsKindCfg=new PE.Config.clsPartsKind();
			this.m_JClass=partsKindCfg.GetGangJClass(p_JCountKind);

			this.m_caleNumKind=this.m_parts.GetParaValue("NumCaleKind");
			this.m_JKind=this.m_parts.GetParaValue("JKind");
			// An empty JKind means the part made no choice, so the work's JRate is used. This runs
			// in the constructor, before any GetCaleInfo call.
			if(this.m_JKind=="")
				this.m_JKind=this.m_work.WorkInfo.JRate;
		}
		/// <summary>
		/// Both triangle names share CaleAngleB and both trapezoid names share CaleTrapezoid. A
		/// name that matches no branch adds no package, yet FillJClass still runs and the current
		/// list, possibly empty, is returned. Calling this twice on the same instance appends a
		/// second set of packages to the same list.
		/// </summary>
		public PE.GJ.clsJPackages GetGangJPackages()
		{
			if(this.m_parts.Name=="三角形板1")
			{
				this.CaleAngleB();
			}
			else if(this.m_parts.Name=="三角形板2")
			{
				this.CaleAngleB();
			}
			else if(this.m_parts.Name=="梯形板1")
			{
				this.CaleTrapezoid();
			}
			else if(this.m_parts.Name=="梯形板2")
			{
				this.CaleTrapezoid();
			}
			else if(this.m_parts.Name=="L形板")
			{
				this.CaleB_L();
			}
			else if(this.m_parts.Name=="T形板")
			{
				this.CaleB_T();
			}
			else if(this.m_parts.Name=="悬挑板1")
			{
				this.CaleB_XT1();
			}
			else if(this.m_parts.Name=="悬挑板2")
			{
				this.CaleB_XT2();
			}
			else if(this.m_parts.Name=="悬挑板3")
			{
				this.CaleB_XT3();
			}
			else if(this.m_parts.Name=="悬挑板4")
			{
				this.CaleB_XT4();
			}
			else if(this.m_parts.Name=="坡屋面板(两面坡)")
			{
				this.CaleB_P_2();
			}

			
			// Applied to the whole list after the routine has filled it, so packages added by
			// earlier calls are passed again as well.
			Project.clsPub.FillJClass(this.m_JPackages,this.m_JClass);
			return this.m_JPackages;
		}
		/// <summary>
		/// 计算板角部钢筋
		/// </summary>
		private void CaleAngleB()
		{
			// Triangle slab. Bottom bars use half spans, and the left, right and bottom edges can
			// each carry top bars with distribution bars. Two optional full-width top-bar layers
			// and chairs follow. FBJCaleKind decides, per edge, whether distribution bars are
			// shortened by the other edges' reaches and given laps ("扣减尺寸"), or keep the full edge
			// length with no lap.
			string FBJCaleKind=this.m_parts.GetParaValue("FBJCaleKind");
			this.m_JPackages.AddNewPackage(this.m_name);
			// The package multiplier is the part count; every bar below goes into this one
			// package.
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			// X1..X4, Y1 and Y2 are parsed as plain integers, while X, X0, Y and the side lengths
			// go through CalExpression first, so those may be stored as formulas.
			int X1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X1"));
			int X2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X2"));
			int X3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X3"));
			int X4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X4"));
			int X=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X")));
			int X0=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X0")));
			int Y1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y1"));
			int Y2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y2"));
			int Y=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y")));

			// Each edge has three lengths. When L_Left > 0 the outward formula is used for its
			// reach; otherwise L_Left2 is used. All three are passed to GetSingleJ_B_FJ.
			int L_Left=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Left")));
			int L_Left1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Left1")));
			int L_Left2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Left2")));
			int L_Right=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Right")));
			int L_Right1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Right1")));
			int L_Right2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Right2")));
			int L_Down=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Down")));
			int L_Down1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Down1")));
			int L_Down2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Down2")));

			// An empty tag string switches that bar group off; every block below is guarded by
			// such a check.
			string J_Left=this.m_parts.GetIcoParaValue("J_Left");
			string J_Right=this.m_parts.GetIcoParaValue("J_Right");
			string J_Down=this.m_parts.GetIcoParaValue("J_Down");
			
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");
			string J_F_X=this.m_parts.GetIcoParaValue("J_F_X");
			string J_F_Y=this.m_parts.GetIcoParaValue("J_F_Y");

			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			// Bend height of the top bars. The default is H-BHC, "板厚-2*保护层" gives H-2*BHC, "无弯折"
			// gives 0, and any other text keeps the default. With H=120 and BHC=15 these are 105,
			// 90 and 0.
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			//计算底筋
			PE.Format.clsTag tagBD=new PE.Format.clsTag(this.m_FBJ);
			int lBD,NumBD;
			PE.GJ.clsSingleJ singleJ;
			if(J_X!="")
			{
				// Horizontal bottom bars use half the base, ROUND(X/2.0), so X=4000 gives 2000.
				// The count run Y-Y1-X3-100 with Y=3000 and Y1=X3=150 gives 2600.
				lBD=Project.clsPub.ROUND(X/2.0);
				NumBD=Y-Y1-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_X);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				// GetSingleJ_Ortho takes the whole clsTag, while the top-bar helpers below take
				// tag.TagJ; caleInfo is derived from the same TagJ in both cases.
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(lBD,NumBD,this.m_caleNumKind,tagJ,caleInfo);
				// NumWffs is the same count run written out as text, e.g. "3000-150-150-100". If
				// the numeric run above changes, this string must change with it, or the displayed
				// formula will disagree with the count.
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-"+Y1+"-"+X3+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋";
				singleJ.SetID("单板分割","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				// Vertical bottom bars mirror the horizontal ones: half of Y is the length and
				// X-X2-X3-100 is the count run.
				lBD=Project.clsPub.ROUND(Y/2.0);
				NumBD=X-X2-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Y);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(lBD,NumBD,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+X2+"-"+X3+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="纵向底筋";
				singleJ.SetID("单板分割","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			//左部负筋
			if(J_Left!="")
			{
				// The left edge is the hypotenuse of X0 and Y: X0=3000 and Y=4000 give 5000, and
				// with Y1=X3=150 the count run is 5000-150-150-100=4600.
				NumBD=Project.clsPub.ROUND(Math.Sqrt(X0*X0+Y*Y))-Y1-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Left);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				// The three left lengths, the count run and CGD go to GetSingleJ_B_FJ, which
				// returns one top-bar entry for the edge.
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Left,L_Left1,L_Left2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
			    lBD=Project.clsPub.ROUND(Math.Sqrt(X0*X0+Y*Y))-Y1-X3;
				// The count run of the distribution bars is the top bar's reach into the slab less
				// 50. L_Left=1000, BHC=15, X1=200 and X2=100 give 1000+15-200-100-50=665. When
				// L_Left is 0 or less, L_Left2-X2-50 is used instead.
				if(L_Left>0)
					NumBD=L_Left+this.m_BHC-X1-X2-50;
				else
					NumBD=L_Left2-X2-50;
				// In deduction mode the right and bottom reaches, each chosen by its own >0 test,
				// are subtracted from the edge length, and the lap variant adds two laps. A
				// negative result gives a count of 0 in GetSingleJ_FenBuJin_WithDaJ.
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Right>0)
						lBD-=L_Right+this.m_BHC-X3-X4;
					else
						lBD-=L_Right2-X3;
					if(L_Down>0)
						lBD-=L_Down+this.m_BHC-Y1-Y2;
					else
						lBD-=L_Down2-Y1;
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#1",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					// Without deduction the full edge length is kept and the plain variant adds no
					// lap.
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#1",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}
			//右部负筋
			if(J_Right!="")
			{
				// The right edge is the hypotenuse over X-X0: X=5000, X0=3000 and Y=1500 give
				// 2500, then Y1, X2 and 100 are subtracted.
				NumBD=Project.clsPub.ROUND(Math.Sqrt((X-X0)*(X-X0)+Y*Y))-Y1-X2-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Right);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Right,L_Right1,L_Right2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
				lBD=Project.clsPub.ROUND(Math.Sqrt((X-X0)*(X-X0)+Y*Y))-Y1-X2;
				if(L_Right>0)
					NumBD=L_Right+this.m_BHC-X3-X4-50;
				else
					NumBD=L_Right2-X3-50;
				// Same deduction as on the left, with the left and bottom reaches removed instead.
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Left>0)
						lBD-=L_Left+this.m_BHC-X1-X2;
					else
						lBD-=L_Left2-X2;
					if(L_Down>0)
						lBD-=L_Down+this.m_BHC-Y1-Y2;
					else
						lBD-=L_Down2-Y1;
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#2",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#2",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}

			//下部负筋
			if(J_Down!="")
			{
				// The bottom edge is straight, so X-X2-X3-100 is the count run and X-X2-X3 is the
				// distribution length.
				NumBD=X-X2-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Down);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Down,L_Down1,L_Down2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#3",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
				lBD=X-X2-X3;
				// The bottom reach deducts Y1 and Y2, where the side reaches deduct X widths.
				if(L_Down>0)
					NumBD=L_Down+this.m_BHC-Y1-Y2-50;
				else
					NumBD=L_Down2-Y1-50;
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Left>0)
						lBD-=L_Left+this.m_BHC-X1-X2;
					else
						lBD-=L_Left2-X2;
					if(L_Right>0)
						lBD-=L_Right+this.m_BHC-X3-X4;
					else
						lBD-=L_Right2-X3;
					
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#3",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#3",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}

			//横向负筋
			if(J_F_X!="")
			{
				// Full-width horizontal top bars take half of X+X1+X4 less two covers: X=4000,
				// X1=X4=200 and BHC=15 give ROUND(4370/2.0)=2185. This overload has no side-length
				// pair.
				lBD=Project.clsPub.ROUND((X+X1+X4-2*this.m_BHC)/2.0);
				NumBD=Y-Y1-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_F_X);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(lBD,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="横向负筋";
				singleJ.SetID("单板分割","负筋-#4",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F_Y!="")
			{
				// Vertical ones use Y+X4+Y2 the same way: Y=3000, X4=200, Y2=150 and BHC=15 give
				// ROUND(3320/2.0)=1660.
				lBD=Project.clsPub.ROUND((Y+X4+Y2-2*this.m_BHC)/2.0);
				NumBD=X-X2-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_F_Y);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(lBD,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="纵向负筋";
				singleJ.SetID("单板分割","负筋-#5",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			//计算马凳
			string MDKind=this.m_parts.GetParaValue("J_MD");
			// Chairs are added only when J_MD names a kind. Their upper diameter comes from the
			// first non-empty tag among left, right, bottom and the two full-width layers, checked
			// in that order.
			if(MDKind!="")
			{
				int iMDUpDia=0;
				string J2="";
				if(J_Left!="")
					J2=J_Left;
				else if(J_Right!="")
					J2=J_Right;
				else if(J_Down!="")
					J2=J_Down;
				else if(J_F_X!="")
					J2=J_F_X;
				else if(J_F_Y!="")
					J2=J_F_Y;

				double MD_Num=Project.clsPub.ToDouble(this.m_parts.GetParaValue("MD_Num"));
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J2);
				// The first spec's Dia is rounded to an integer for clsMD; the cast requires
				// tagJ.TagJ to be a clsJ.
				iMDUpDia=Project.clsPub.ROUND(((PE.GJ.clsJ)tagJ.TagJ).Dia);
				PE.Model_J.clsMD clsMD=new PE.Model_J.clsMD();
				clsMD.Para_BH=this.m_H;
				clsMD.Para_BHC=this.m_BHC;
				clsMD.Para_Kind=this.m_parts.GetParaValue("MD_Kind");
				clsMD.Para_L1=this.m_parts.GetParaValue("L1_MaDengJ");
				clsMD.Para_L2=this.m_parts.GetParaValue("L2_MaDengJ");
				clsMD.Para_UpDia =iMDUpDia;
				clsMD.Para_Angle=Project.clsPub.ToInt(this.m_parts.GetParaValue("MD_Angle"));
				// The value passed to GetSingleJ is the part count times MD_Num times the triangle
				// area X*Y/2 divided by 1,000,000: m_num=1, MD_Num=1, X=4000 and Y=3000 give 6.
				int L=Project.clsPub.ROUND(this.m_num*MD_Num*X*Y/2/1000000);
				singleJ=clsMD.GetSingleJ(MDKind,L);
				// Chairs get a new, empty clsTagJ for their ID instead of a parsed bar tag.
				singleJ.SetID("单板分割","马凳筋",new PE.GJ.clsTagJ(),0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
		}
		//计算梯形板
		private void CaleTrapezoid()
		{
			// Trapezoid slab with base X, top X_Up and left offset X0. It follows CaleAngleB with
			// a fourth edge on top: bottom bars over the mean width, four edges with top bars and
			// distribution bars, then the full-width layers and chairs, all in one package.
			string FBJCaleKind=this.m_parts.GetParaValue("FBJCaleKind");
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			// Y1..Y4 are the edge deductions on the top and bottom: the top reach uses Y1 and Y2,
			// the bottom reach uses Y3 and Y4, and count runs across the height subtract Y2 and
			// Y3.
			int X1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X1"));
			int X2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X2"));
			int X3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X3"));
			int X4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X4"));
			int X=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X")));
			int X_Up=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X_Up")));
			int X0=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X0")));
			int Y1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y1"));
			int Y2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y2"));
			int Y3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y3"));
			int Y4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y4"));
			int Y=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y")));

			int L_Left=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Left")));
			int L_Left1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Left1")));
			int L_Left2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Left2")));
			int L_Right=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Right")));
			int L_Right1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Right1")));
			int L_Right2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Right2")));
			int L_Top=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Top")));
			int L_Top1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Top1")));
			int L_Top2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Top2")));
			int L_Down=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Down")));
			int L_Down1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Down1")));
			int L_Down2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("L_Down2")));

			string J_Left=this.m_parts.GetIcoParaValue("J_Left");
			string J_Right=this.m_parts.GetIcoParaValue("J_Right");
			string J_Top=this.m_parts.GetIcoParaValue("J_Top");
			string J_Down=this.m_parts.GetIcoParaValue("J_Down");
			
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");
			string J_F_X=this.m_parts.GetIcoParaValue("J_F_X");
			string J_F_Y=this.m_parts.GetIcoParaValue("J_F_Y");

			// Same bend-height rule as in CaleAngleB.
			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			//计算底筋
			PE.Format.clsTag tagBD=new PE.Format.clsTag(this.m_FBJ);
			int lBD,NumBD;
			PE.GJ.clsSingleJ singleJ;
			if(J_X!="")
			{
				// Horizontal bottom bars use the mean of the two parallel sides: X=4000 and
				// X_Up=2000 give 3000.
				lBD=Project.clsPub.ROUND((X+X_Up)/2.0);
				NumBD=Y-Y2-Y3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_X);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(lBD,NumBD,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.Name="横向底筋";
				singleJ.SetID("单板分割","底筋-#1",tagJ.TagJ,0);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-"+Y2+"-"+Y3+"-100",tagJ.TagJ.JMSpace);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				// Vertical bars run the full height Y. Their count run is X_Up plus half of X0 and
				// the right overhang Ln2=X-X0-X_Up, clamped at 0: X=4000, X0=1000 and X_Up=2000
				// give Ln2=1000, so the run is 2000+1000-X2-X3-100.
				int bn1=Y;
				int bh1=X0,Ln2=X-X0-X_Up;
				if(Ln2<0) Ln2=0;
				// (bh1+Ln2)/2 is integer division, so an odd sum loses its half before ROUND sees
				// it: 1001 becomes 500.
				NumBD=Project.clsPub.ROUND((X_Up+(bh1+Ln2)/2)-X2-X3-100);
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Y);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(bn1,NumBD,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.Name="纵向底筋";
				singleJ.SetID("单板分割","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}

			//左部负筋
			if(J_Left!="")
			{
				// The left leg is sqrt(X0²+Y²); its count run subtracts Y2, Y3 and 100.
				NumBD=Project.clsPub.ROUND(Math.Sqrt(X0*X0+Y*Y))-Y2-Y3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Left);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Left,L_Left1,L_Left2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
				lBD=Project.clsPub.ROUND(Math.Sqrt(X0*X0+Y*Y))-Y2-Y3;
				if(L_Left>0)
					NumBD=L_Left+this.m_BHC-X1-X2-50;
				else
					NumBD=L_Left2-X2-50;
				// Deduction removes the top and bottom reaches, each chosen by its own >0 test.
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Top>0)
						lBD-=L_Top+this.m_BHC-Y1-Y2;
					else
						lBD-=L_Top2-Y2;
					if(L_Down>0)
						lBD-=L_Down+this.m_BHC-Y3-Y4;
					else
						lBD-=L_Down2-Y3;
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#1",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#1",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}
			//右部负筋
			if(J_Right!="")
			{
				// The right leg uses the offset X-X0-X_Up without the clamp used for the vertical
				// bars; squaring gives a negative offset the same length as a positive one.
				NumBD=Project.clsPub.ROUND(Math.Sqrt((X-X0-X_Up)*(X-X0-X_Up)+Y*Y))-Y2-Y3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Right);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Right,L_Right1,L_Right2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
				lBD=Project.clsPub.ROUND(Math.Sqrt((X-X0-X_Up)*(X-X0-X_Up)+Y*Y))-Y2-Y3;
				if(L_Right>0)
					NumBD=L_Right+this.m_BHC-X3-X4-50;
				else
					NumBD=L_Right2-X3-50;
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Top>0)
						lBD-=L_Top+this.m_BHC-Y1-Y2;
					else
						lBD-=L_Top2-Y2;
					if(L_Down>0)
						lBD-=L_Down+this.m_BHC-Y3-Y4;
					else
						lBD-=L_Down2-Y3;
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#2",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#2",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}
			
			//上部负筋
			if(J_Top!="")
			{
				// The top edge runs along X_Up: the count run is X_Up-X2-X3-100 and the
				// distribution length is X_Up-X2-X3.
				NumBD=X_Up-X2-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Top);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Top,L_Top1,L_Top2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#3",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
				lBD=X_Up-X2-X3;
				
				// The top reach is L_Top+BHC-Y1-Y2-50 when L_Top > 0, and L_Top2-Y2-50 otherwise.
				if(L_Top>0)
					NumBD=L_Top+this.m_BHC-Y1-Y2-50;
				else
					NumBD=L_Top2-Y2-50;
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Left>0)
						lBD-=L_Left+this.m_BHC-X1-X2;
					else
						lBD-=L_Left2-X2;
					if(L_Right>0)
						lBD-=L_Right+this.m_BHC-X3-X4;
					else
						lBD-=L_Right2-X3;
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#3",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#3",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}

			//下部负筋
			if(J_Down!="")
			{
				// The bottom edge uses the full base X, with left and right reaches deducted in
				// deduction mode.
				NumBD=X-X2-X3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Down);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_Down,L_Down1,L_Down2,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.SetID("单板分割","负筋-#4",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//此时长度不考虑弯折了
				lBD=X-X2-X3;
				if(L_Down>0)
					NumBD=L_Down+this.m_BHC-Y3-Y4-50;
				else
					NumBD=L_Down2-Y3-50;
				if(FBJCaleKind=="扣减尺寸")
				{
					if(L_Left>0)
						lBD-=L_Left+this.m_BHC-X1-X2;
					else
						lBD-=L_Left2-X2;
					if(L_Right>0)
						lBD-=L_Right+this.m_BHC-X3-X4;
					else
						lBD-=L_Right2-X3;
					singleJ=this.GetSingleJ_FenBuJin_WithDaJ("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#4",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				else
				{
					lBD=lBD;
					singleJ=this.GetSingleJ_FenBuJin("负筋分布筋",1,this.m_FBJ,lBD,NumBD);
					singleJ.SetID("单板分割","分布筋-#4",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}

			//横向负筋
			if(J_F_X!="")
			{
				// The (int) cast truncates the mean width before X1, X4 and the covers are added,
				// so ROUND receives an integer. X=4001 and X_Up=2000 give 3000, and with X1=X4=200
				// and BHC=15 the result is 3370. Unlike CaleAngleB, the sum is not halved.
				lBD=Project.clsPub.ROUND((int)((X+X_Up)/2.0)+X1+X4-2*this.m_BHC);
				NumBD=Y-Y2-Y3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_F_X);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(lBD,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="横向负筋";
				singleJ.SetID("单板分割","负筋-#5",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F_Y!="")
			{
				// Vertical full-width bars take the whole height plus Y1 and Y4 less two covers;
				// Y=3000, Y1=Y4=150 and BHC=15 give 3270. Their count run repeats the vertical
				// bottom-bar formula.
				lBD=Y+Y1+Y4-2*this.m_BHC;
				int bh1=X0,Ln2=X-X0-X_Up;
				if(Ln2<0) Ln2=0;
				NumBD=Project.clsPub.ROUND((X_Up+(bh1+Ln2)/2)-X2-X3-100);
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_F_Y);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(lBD,NumBD,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="纵向负筋";
				singleJ.SetID("单板分割","负筋-#6",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			//计算马凳
			string MDKind=this.m_parts.GetParaValue("J_MD");
			// The diameter source order here puts J_Top between J_Right and J_Down.
			if(MDKind!="")
			{
				int iMDUpDia=0;
				string J2="";
				if(J_Left!="")
					J2=J_Left;
				else if(J_Right!="")
					J2=J_Right;
				else if(J_Top!="")
					J2=J_Top;
				else if(J_Down!="")
					J2=J_Down;
				else if(J_F_X!="")
					J2=J_F_X;
				else if(J_F_Y!="")
					J2=J_F_Y;
				
				double MD_Num=Project.clsPub.ToDouble(this.m_parts.GetParaValue("MD_Num"));
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J2);
				iMDUpDia=Project.clsPub.ROUND(((PE.GJ.clsJ)tagJ.TagJ).Dia);
				PE.Model_J.clsMD clsMD=new PE.Model_J.clsMD();
				clsMD.Para_BH=this.m_H;
				clsMD.Para_BHC=this.m_BHC;
				clsMD.Para_Kind=this.m_parts.GetParaValue("MD_Kind");
				clsMD.Para_L1=this.m_parts.GetParaValue("L1_MaDengJ");
				clsMD.Para_L2=this.m_parts.GetParaValue("L2_MaDengJ");
				clsMD.Para_UpDia =iMDUpDia;
				clsMD.Para_Angle=Project.clsPub.ToInt(this.m_parts.GetParaValue("MD_Angle"));
				// The chair area is (X_Up+X)*Y/2 converted to m². For example, X_Up=1000, X=4000 and
				// Y=3000 give 7.5 m² before the rate and part count are applied.
				int L=Project.clsPub.ROUND(this.m_num*MD_Num*(X_Up+X)*Y/2/1000000);
				singleJ=clsMD.GetSingleJ(MDKind,L);
				singleJ.SetID("单板分割","马凳筋",new PE.GJ.clsTagJ(),0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
		}
		/// <summary>
		/// 计算板L形角部钢筋
		/// </summary>
		private void CaleB_L()
		{
			// L-shaped slab. As the chair area shows, it is a strip X1 by Y1+Y2 plus a strip X2 by
			// Y2. Six edges can carry top bars: left, two top, two right and bottom. A1..A6 and
			// B1..B6 are paired deductions per edge, e.g. A1, A2 for the left and B5, B6 for the
			// bottom.
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			int A1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A1"));
			int A2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A2"));
			int A3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A3"));
			int A4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A4"));
			int A5=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A5"));
			int A6=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A6"));
			int B1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B1"));
			int B2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B2"));
			int B3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B3"));
			int B4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B4"));
			int B5=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B5"));
			int B6=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B6"));
			int X1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X1")));
			int X2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X2")));
			int Y1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y1")));
			int Y2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y2")));
			
			// The side lengths are read twice: as text for GetJCollection_B_FJ, and through ToInt
			// for the reach values below.
			string L_Left=this.m_parts.GetIcoParaValue("L_Left");
			string L_Left_in=this.m_parts.GetIcoParaValue("L_Left_in");
			string L_Right1=this.m_parts.GetIcoParaValue("L_Right1");
			string L_Right1_in=this.m_parts.GetIcoParaValue("L_Right1_in");
			string L_Right2=this.m_parts.GetIcoParaValue("L_Right2");
			string L_Right2_in=this.m_parts.GetIcoParaValue("L_Right2_in");
			string L_Top1=this.m_parts.GetIcoParaValue("L_Top1");
			string L_Top1_in=this.m_parts.GetIcoParaValue("L_Top1_in");
			string L_Top2=this.m_parts.GetIcoParaValue("L_Top2");
			string L_Top2_in=this.m_parts.GetIcoParaValue("L_Top2_in");
			string L_Down=this.m_parts.GetIcoParaValue("L_Down");
			string L_Down_in=this.m_parts.GetIcoParaValue("L_Down_in");

			int L_Left_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Left"));
			int L_Left_in_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Left_in"));
			int L_Right1_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Right1"));
			int L_Right1_in_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Right1_in"));
			int L_Right2_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Right2"));
			int L_Right2_in_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Right2_in"));
			int L_Top1_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Top1"));
			int L_Top1_in_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Top1_in"));
			int L_Top2_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Top2"));
			int L_Top2_in_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Top2_in"));
			int L_Down_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Down"));
			int L_Down_in_num=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_Down_in"));
			

			string J_Left=this.m_parts.GetIcoParaValue("J_Left");
			string J_Right1=this.m_parts.GetIcoParaValue("J_Right1");
			string J_Right2=this.m_parts.GetIcoParaValue("J_Right2");
			string J_Top1=this.m_parts.GetIcoParaValue("J_Top1");
			string J_Top2=this.m_parts.GetIcoParaValue("J_Top2");
			string J_Down=this.m_parts.GetIcoParaValue("J_Down");
			
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");

			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			// Each L_*L is how far that edge's top bars reach into the slab; it shortens the
			// neighbouring distribution bars. With an outward length > 0 it is length+BHC minus
			// both deductions (1000+15-200-100=715); otherwise it is the inward length minus one
			// deduction (800-100=700).
			int L_Left1L=0;
			int L_Top1L=0;
			int L_Top2L=0;
			int L_Right1L=0;
			int L_Right2L=0;
			int L_DownL=0;

			if(L_Left_num>0)
				L_Left1L=L_Left_num+this.m_BHC-A1-A2;
			else
				L_Left1L=L_Left_in_num-A2;
			if(L_Top1_num>0)
				L_Top1L=L_Top1_num+this.m_BHC-B1-B2;
			else
				L_Top1L=L_Top1_in_num-B2;
			if(L_Top2_num>0)
				L_Top2L=L_Top2_num+this.m_BHC-B3-B4;
			else
				L_Top2L=L_Top2_in_num-B4;
			if(L_Right1_num>0)
				L_Right1L=L_Right1_num+this.m_BHC-A3-A4;
			else
				L_Right1L=L_Right1_in_num-A3;
			if(L_Right2_num>0)
				L_Right2L=L_Right2_num+this.m_BHC-A5-A6;
			else
				L_Right2L=L_Right2_in_num-A5;
			if(L_Down_num>0)
				L_DownL=L_Down_num+this.m_BHC-B5-B6;
			else
				L_DownL=L_Down_in_num-B5;
			//计算底筋
			PE.Format.clsTag tagBD=new PE.Format.clsTag(this.m_FBJ);
			int NJ_X=0,NJ_Y=0;
			if(J_X!="")
			{
				// The first horizontal group spans the full width X1+X2 with a count run of
				// Y2-B4-B5-100.
				NJ_X=X1+X2;
				NJ_Y=Y2-B4-B5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_X);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y2+"-"+B4+"-"+B5+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋1";
				singleJ.SetID("单板分割","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);


				// The second group covers only X1. Its count run Y1-B2-50+B4 extends by B4 past
				// the strip edge, and its NumWffs text is written to match.
				NJ_X=X1;
				NJ_Y=Y1-B2-50+B4;
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y1+"-"+B2+"-50+"+B4,tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋2";
				singleJ.SetID("单板分割","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				// First vertical group: full height Y1+Y2 over X1-A2-A3-100. Second group: height
				// Y2 over X2+A3-A5-50, and no NumWffs text is set for it.
				NJ_X=Y1+Y2;
				NJ_Y=X1-A2-A3-100;

				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Y);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X1+"-"+A2+"-"+A3+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="纵向底筋1";
				singleJ.SetID("单板分割","底筋-#3",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);


				NJ_X=Y2;
				NJ_Y=X2+A3-A5-50;
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.Name="纵向底筋2";
				singleJ.SetID("单板分割","底筋-#4",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			//左部负筋
			if(J_Left!="")
			{
				// Left top bars come back as a collection built from the text lengths. The
				// collection is named and given IDs before being added to the package.
				NJ_Y=Y1+Y2-B2-B5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Left);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsJCollection jCollection=Project.clsCaleJ.GetJCollection_B_FJ(L_Left,"",L_Left_in,NJ_Y,CGD,this.m_caleNumKind,tagJ,caleInfo);
				jCollection.FillSingleName("左负筋");
				jCollection.FillSingleID("单板分割","负筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(jCollection);

				//计算左部负筋分布筋
				NJ_X=Y1+Y2-B2-B5-L_Top1L-L_DownL;
				if(NJ_X>0)
				{
					if(L_Left_num>0)
						NJ_Y=L_Left_num+m_BHC-A1-A2-50;
					else
						NJ_Y=L_Left_in_num-A2-50;
					// This helper adds one lapped bar per spec in the FBJ tag directly to the
					// package and counts with m_caleNumKind.
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					// FillSingleID is called on the package's whole collection, which already
					// holds the bars added earlier for this part.
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#1",0);
				}
			}
			//上部负筋1
			if(J_Top1!="")
			{
				NJ_Y=X1-A2-A3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Top1);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsJCollection jCollection=Project.clsCaleJ.GetJCollection_B_FJ(L_Top1,"",L_Top1_in,NJ_Y,CGD,this.m_caleNumKind,tagJ,caleInfo);
				jCollection.FillSingleName("上负筋1");
				jCollection.FillSingleID("单板分割","负筋-#2",0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(jCollection);

				//计算上部负筋分布筋
				NJ_X=X1-A2-A3-L_Left1L-L_Right1L;
				if(NJ_X>0)
				{
					if(L_Top1_num>0)
						NJ_Y=L_Top1_num+m_BHC-B1-B2-50;
					else
						NJ_Y=L_Top1_in_num-B2-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#2",0);
				}
			}
			//上部负筋2
			if(J_Top2!="")
			{
				NJ_Y=X2-A4-A5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Top2);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsJCollection jCollection=Project.clsCaleJ.GetJCollection_B_FJ(L_Top2,"",L_Top2_in,NJ_Y,CGD,this.m_caleNumKind,tagJ,caleInfo);
				jCollection.FillSingleName("上负筋2");
				jCollection.FillSingleID("单板分割","负筋-#3",0);

				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(jCollection);

				//计算上部负筋分布筋
				NJ_X=X2-A4-A5-L_Right2L;
				if(NJ_X>0)
				{
					if(L_Top2_num>0)
						NJ_Y=L_Top2_num+m_BHC-B3-B4-50;
					else
						NJ_Y=L_Top2_in_num-B4-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#3",0);
				}
			}

			//右侧负筋1
			if(J_Right1!="")
			{
				NJ_Y=Y1-B2-B3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Right1);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsJCollection jCollection=Project.clsCaleJ.GetJCollection_B_FJ(L_Right1,"",L_Right1_in,NJ_Y,CGD,this.m_caleNumKind,tagJ,caleInfo);
				jCollection.FillSingleName("右负筋1");
				jCollection.FillSingleID("单板分割","负筋-#4",0);

				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(jCollection);

				//计算右部负筋分布筋
				NJ_X=Y1-B2-B3-L_Top1L;
				if(NJ_X>0)
				{
					if(L_Right1_num>0)
						NJ_Y=L_Right1_num+m_BHC-A3-A4-50;
					else
						NJ_Y=L_Right1_in_num-A3-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#4",0);
				}
			}
			//右侧负筋2
			if(J_Right2!="")
			{
				NJ_Y=Y2-B4-B5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Right2);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsJCollection jCollection=Project.clsCaleJ.GetJCollection_B_FJ(L_Right2,"",L_Right2_in,NJ_Y,CGD,this.m_caleNumKind,tagJ,caleInfo);
				jCollection.FillSingleName("右负筋2");
				jCollection.FillSingleID("单板分割","负筋-#5",0);

				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(jCollection);

				//计算右部负筋分布筋
				NJ_X=Y2-B4-B5-L_DownL-L_Top2L;
				if(NJ_X>0)
				{
					if(L_Right2_num>0)
						NJ_Y=L_Right2_num+m_BHC-A5-A6-50;
					else
						NJ_Y=L_Right2_in_num-A5-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#5",0);
				}
			}
			//下部负筋
			if(J_Down!="")
			{
				NJ_Y=X1+X2-A2-A5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Down);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsJCollection jCollection=Project.clsCaleJ.GetJCollection_B_FJ(L_Down,"",L_Down_in,NJ_Y,CGD,this.m_caleNumKind,tagJ,caleInfo);
				jCollection.FillSingleName("下负筋");
				jCollection.FillSingleID("单板分割","负筋-#6",0);

				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(jCollection);

				//计算下部负筋分布筋
				NJ_X=X1+X2-A2-A5-L_Left1L-L_Right2L;
				if(NJ_X>0)
				{
					if(L_Down_num>0)
						NJ_Y=L_Down_num+m_BHC-B5-B6-50;
					else
						NJ_Y=L_Down_in_num-B5-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#5",0);
				}
			}
			//计算马凳
			string MDKind=this.m_parts.GetParaValue("J_MD");
			if(MDKind!="")
			{
				int iMDUpDia=0;
				string J2="";
				// The chair diameter comes from the first non-empty edge tag in the order left,
				// right1, right2, top1, top2, bottom.
				if(J_Left!="")
					J2=J_Left;
				else if(J_Right1!="")
					J2=J_Right1;
				else if(J_Right2!="")
					J2=J_Right2;
				else if(J_Top1!="")
					J2=J_Top1;
				else if(J_Top2!="")
					J2=J_Top2;
				else if(J_Down!="")
					J2=J_Down;
				
				double MD_Num=Project.clsPub.ToDouble(this.m_parts.GetParaValue("MD_Num"));
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J2);
				iMDUpDia=Project.clsPub.ROUND(((PE.GJ.clsJ)tagJ.TagJ).Dia);
				PE.Model_J.clsMD clsMD=new PE.Model_J.clsMD();
				clsMD.Para_BH=this.m_H;
				clsMD.Para_BHC=this.m_BHC;
				clsMD.Para_Kind=this.m_parts.GetParaValue("MD_Kind");
				clsMD.Para_L1=this.m_parts.GetParaValue("L1_MaDengJ");
				clsMD.Para_L2=this.m_parts.GetParaValue("L2_MaDengJ");
				clsMD.Para_UpDia =iMDUpDia;
				clsMD.Para_Angle=Project.clsPub.ToInt(this.m_parts.GetParaValue("MD_Angle"));
				// The chair area is the L outline X1*(Y1+Y2)+X2*Y2 divided by 1,000,000. X1=2000,
				// Y1=1000, Y2=3000 and X2=1500 give 12.5 before ROUND when the part count and
				// MD_Num are 1.
				int L=Project.clsPub.ROUND(this.m_num*MD_Num*(X1*(Y1+Y2)+X2*Y2)/1000000);
				PE.GJ.clsSingleJ singleJ=clsMD.GetSingleJ(MDKind,L);
				singleJ.SetID("单板分割","马凳筋",new PE.GJ.clsTagJ(),0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
		}
		/// <summary>
		/// 计算板T形角部钢筋
		/// </summary>
		private void CaleB_T()
		{
			// T-shaped slab. As the chair area shows, it is a strip X1+X2+X3 by Y1 plus a strip X2
			// by Y2. Eight edges can carry top bars, each built as a single bar by GetSingleJ_B_FJ
			// with 0 in the middle length slot. Distribution bars follow whenever the remaining
			// run is positive.
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			int A1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A1"));
			int A2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A2"));
			int A3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A3"));
			int A4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A4"));
			int A5=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A5"));
			int A6=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A6"));
			int A7=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A7"));
			int A8=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A8"));
			int B1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B1"));
			int B2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B2"));
			int B3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B3"));
			int B4=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B4"));
			int B5=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B5"));
			int B6=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B6"));
			int X1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X1")));
			int X2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X2")));
			int X3=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X3")));
			int Y1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y1")));
			int Y2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y2")));
			
			int L_L1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_L1"));
			int L_L1_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_L1_in"));
			int L_L2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_L2"));
			int L_L2_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_L2_in"));
			int L_R1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_R1"));
			int L_R1_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_R1_in"));
			int L_R2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_R2"));
			int L_R2_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_R2_in"));
			int L_T1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_T1"));
			int L_T1_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_T1_in"));
			int L_T2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_T2"));
			int L_T2_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_T2_in"));
			int L_T3=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_T3"));
			int L_T3_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_T3_in"));
			int L_D=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_D"));
			int L_D_in=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L_D_in"));
			

			string J_L1=this.m_parts.GetIcoParaValue("J_L1");
			string J_L2=this.m_parts.GetIcoParaValue("J_L2");
			string J_R1=this.m_parts.GetIcoParaValue("J_R1");
			string J_R2=this.m_parts.GetIcoParaValue("J_R2");
			string J_T1=this.m_parts.GetIcoParaValue("J_T1");
			string J_T2=this.m_parts.GetIcoParaValue("J_T2");
			string J_T3=this.m_parts.GetIcoParaValue("J_T3");
			string J_D=this.m_parts.GetIcoParaValue("J_D");
			
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");

			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			// Reach per edge, with the same >0 rule as CaleB_L: outward length plus cover less
			// both deductions, otherwise inward length less one.
			int L_L1L=0;
			int L_L2L=0;
			int L_R1L=0;
			int L_R2L=0;
			int L_T1L=0;
			int L_T2L=0;
			int L_T3L=0;
			int L_DL=0;

			if(L_L1>0)
				L_L1L=L_L1+this.m_BHC-A1-A2;
			else
				L_L1L=L_L1_in-A2;
			if(L_L2>0)
				L_L2L=L_L2+this.m_BHC-A3-A4;
			else
				L_L2L=L_L2_in-A4;
			if(L_T1>0)
				L_T1L=L_T1+this.m_BHC-B1-B2;
			else
				L_T1L=L_T1_in-B2;
			if(L_T2>0)
				L_T2L=L_T2+this.m_BHC-B3-B4;
			else
				L_T2L=L_T2_in-B3;
			if(L_T3>0)
				L_T3L=L_T3+this.m_BHC-B3-B4;
			else
				L_T3L=L_T3_in-B3;
			if(L_R1>0)
				L_R1L=L_R1+this.m_BHC-A7-A8;
			else
				L_R1L=L_R1_in-A7;
			if(L_R2>0)
				L_R2L=L_R2+this.m_BHC-A5-A6;
			else
				L_R2L=L_R2_in-A5;
			if(L_D>0)
				L_DL=L_D+this.m_BHC-B5-B6;
			else
				L_DL=L_D_in-B5;
			//计算底筋
			PE.Format.clsTag tagBD=new PE.Format.clsTag(this.m_FBJ);
			int NJ_X=0,NJ_Y=0;
			if(J_X!="")
			{
				// The first horizontal group spans X1+X2+X3 over Y1-B2-B3-100; the second covers
				// X2 over Y2-B5-50+B3.
				NJ_X=X1+X2+X3;
				NJ_Y=Y1-B2-B3-100;

				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_X);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y1+"-"+B2+"-"+B3+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋1";
				singleJ.SetID("单板分割","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				NJ_X=X2;
				NJ_Y=Y2-B5-50+B3;
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y2+"-"+B5+"-50+"+B3,tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋2";
				singleJ.SetID("单板分割","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				// Vertical bars: full height Y1+Y2 across X2-A4-A5-100, then height Y1 across both
				// flanks, X1-A2-50+A4 plus X3-A7-50+A5. X1=X3=1500, A2=A7=200 and A4=A5=100 give
				// 1350+1350=2700.
				NJ_X=Y1+Y2;
				NJ_Y=X2-A4-A5-100;

				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_Y);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.Name="纵向底筋1";
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X2+"-"+A4+"-"+A5+"-100",tagJ.TagJ.JMSpace);
				singleJ.SetID("单板分割","底筋-#3",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				NJ_X=Y1;
				NJ_Y=X1-A2-50+A4+X3-A7-50+A5;
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(NJ_X,NJ_Y,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.Name="纵向底筋2";
				singleJ.SetID("单板分割","底筋-#4",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			//左部负筋
			if(J_L1!="")
			{
				NJ_Y=Y1-B2-B3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_L1);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_L1,0,L_L1_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y1+"-"+B2+"-"+B3+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="左负筋1";
				singleJ.SetID("单板分割","负筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				// Left1 distribution bars deduct the top1 and top2 reaches.
				NJ_X=Y1-B2-B3-L_T1L-L_T2L;
				if(NJ_X>0)
				{
					if(L_L1>0)
						NJ_Y=L_L1+m_BHC-A1-A2-50;
					else
						NJ_Y=L_L1_in-A2-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#1",0);
				}
			}
			//左侧负筋2
			if(J_L2!="")
			{
				NJ_Y=Y2-B4-B5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_L2);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_L2,0,L_L2_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y2+"-"+B4+"-"+B5+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="左负筋2";
				singleJ.SetID("单板分割","负筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//计算左部负筋分布筋
				NJ_X=Y2-B4-B5-L_DL;
				if(NJ_X>0)
				{
					if(L_L2>0)
						NJ_Y=L_L2+m_BHC-A3-A4-50;
					else
						NJ_Y=L_L2_in-A4-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#2",0);
				}
			}
			//上部负筋1
			if(J_T1!="")
			{
				// Top1 runs the full upper width less A2, A7 and 100, and its NumWffs text lists
				// all three widths and both deductions.
				NJ_Y=X1+X2+X3-A2-A7-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_T1);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_T1,0,L_T1_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="上负筋1";
				singleJ.SetID("单板分割","负筋-#3",tagJ.TagJ,0);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X1+"+"+X2+"+"+X3+"-"+A2+"-"+A7+"-100",tagJ.TagJ.JMSpace);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//计算上部负筋分布筋
				NJ_X=X1+X2+X3-A2-A7-L_L1L-L_R1L;
				if(NJ_X>0)
				{
					if(L_T1>0)
						NJ_Y=L_T1+m_BHC-B1-B2-50;
					else
						NJ_Y=L_T1_in-B2-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#3",0);
				}
			}
			//上部负筋2
			if(J_T2!="")
			{
				NJ_Y=X1-A2-A3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_T2);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_T2,0,L_T2_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X1+"-"+A2+"-"+A3+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="上负筋2";
				singleJ.SetID("单板分割","负筋-#4",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);


				//计算上部负筋分布筋
				NJ_X=X1-A2-A3-L_L1L;
				if(NJ_X>0)
				{
					if(L_T2>0)
						NJ_Y=L_T2+m_BHC-B3-B4-50;
					else
						NJ_Y=L_T2_in-B3-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#4",0);
				}
			}

			//上部负筋3
			if(J_T3!="")
			{
				NJ_Y=X3-A6-A7-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_T3);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_T3,0,L_T3_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X3+"-"+A6+"-"+A7+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="上负筋3";
				singleJ.SetID("单板分割","负筋-#5",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);


				//计算上部负筋分布筋
				NJ_X=X3-A6-A7-L_R1L;
				if(NJ_X>0)
				{
					if(L_T3>0)
						NJ_Y=L_T3+m_BHC-B3-B4-50;
					else
						NJ_Y=L_T3_in-B3-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#5",0);
				}
			}
			//右侧负筋1
			if(J_R1!="")
			{
				NJ_Y=Y1-B2-B3-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_R1);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_R1,0,L_R1_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="右负筋1";
				singleJ.SetID("单板分割","负筋-#6",tagJ.TagJ,0);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y1+"-"+B2+"-"+B3+"-100",tagJ.TagJ.JMSpace);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				// Right1 distribution bars deduct the top1 and top3 reaches.
				NJ_X=Y1-B2-B3-L_T1L-L_T3L;
				if(NJ_X>0)
				{
					if(L_R1>0)
						NJ_Y=L_R1+m_BHC-A7-A8-50;
					else
						NJ_Y=L_R1_in-A7-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#6",0);
				}
			}
			//右侧负筋2
			if(J_R2!="")
			{
				NJ_Y=Y2-B4-B5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_R2);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_R2,0,L_R2_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y2+"-"+B4+"-"+B5+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="右负筋2";
				singleJ.SetID("单板分割","负筋-#7",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//计算右部负筋分布筋
				NJ_X=Y2-B4-B5-L_DL;
				if(NJ_X>0)
				{
					if(L_R2>0)
						NJ_Y=L_R2+m_BHC-A5-A6-50;
					else
						NJ_Y=L_R2_in-A5-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#7",0);
				}
			}
			//下部负筋
			if(J_D!="")
			{
				NJ_Y=X2-A4-A5-100;
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J_D);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
				PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L_D,0,L_D_in,NJ_Y,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X2+"-"+A4+"-"+A5+"-100",tagJ.TagJ.JMSpace);
				singleJ.Name="下负筋";
				singleJ.SetID("单板分割","负筋-#8",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);

				//计算下部负筋分布筋
				NJ_X=X2-A4-A5-L_L2L-L_R2L;
				if(NJ_X>0)
				{
					if(L_D>0)
						NJ_Y=L_D+m_BHC-B5-B6-50;
					else
						NJ_Y=L_D_in-B5-50;
					AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[this.m_JPackages.Count-1],"分布筋",1,this.m_FBJ,NJ_X,NJ_Y);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.FillSingleID("单板分割","分布筋-#8",0);
				}
			}
			//计算马凳
			string MDKind=this.m_parts.GetParaValue("J_MD");
			if(MDKind!="")
			{
				int iMDUpDia=0;
				string J2="";
				// The chair diameter comes from the first non-empty tag in the order L1, L2, R1,
				// R2, T1, T2, D.
				if(J_L1!="")
					J2=J_L1;
				else if(J_L2!="")
					J2=J_L2;
				else if(J_R1!="")
					J2=J_R1;
				else if(J_R2!="")
					J2=J_R2;
				else if(J_T1!="")
					J2=J_T1;
				else if(J_T2!="")
					J2=J_T2;
				else if(J_D!="")
					J2=J_D;
				
				double MD_Num=Project.clsPub.ToDouble(this.m_parts.GetParaValue("MD_Num"));
				PE.Format.clsTag tagJ=new PE.Format.clsTag(J2);
				iMDUpDia=Project.clsPub.ROUND(((PE.GJ.clsJ)tagJ.TagJ).Dia);
				PE.Model_J.clsMD clsMD=new PE.Model_J.clsMD();
				clsMD.Para_BH=this.m_H;
				clsMD.Para_BHC=this.m_BHC;
				clsMD.Para_Kind=this.m_parts.GetParaValue("MD_Kind");
				clsMD.Para_L1=this.m_parts.GetParaValue("L1_MaDengJ");
				clsMD.Para_L2=this.m_parts.GetParaValue("L2_MaDengJ");
				clsMD.Para_UpDia =iMDUpDia;
				clsMD.Para_Angle=Project.clsPub.ToInt(this.m_parts.GetParaValue("MD_Angle"));
				// The chair area (X1+X2+X3)*Y1+X2*Y2 is divided by 1,000,000 and multiplied by the
				// part count and MD_Num.
				int L=Project.clsPub.ROUND(this.m_num*MD_Num*((X1+X2+X3)*Y1+X2*Y2)/1000000);
				PE.GJ.clsSingleJ singleJ=clsMD.GetSingleJ(MDKind,L);
				singleJ.SetID("单板分割","马凳筋",new PE.GJ.clsTagJ(),0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}

		}
		/// <summary>
		/// 计算悬挑板模型1钢筋
		/// </summary>
		private void CaleB_XT1()
		{
			// Cantilever model 1: bottom bars both ways, one top-bar group and a J_FB distribution
			// group, with no reach deductions and no chairs; IDs use the "悬挑板" group.
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			int A1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A1"));
			int A2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A2"));
			int X=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X")));
			int Y=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y")));
			int L0=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("L0"));
			
			string J_F=this.m_parts.GetIcoParaValue("J_F");
			string J_FB=this.m_parts.GetIcoParaValue("J_FB");
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");

			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			int L=0,NumJ=0;
			PE.Format.clsTag tagJ;
			PE.Format.clsCaleInfo caleInfo;
			PE.GJ.clsSingleJ singleJ;
			if(J_X!="")
			{
				// Horizontal bottom bars lose one cover in length, while the count run Y loses
				// two: X=1500, Y=3000 and BHC=15 give 1485 and 2970.
				L=X-this.m_BHC;
				NumJ=Y-2*this.m_BHC;
				tagJ=new PE.Format.clsTag(J_X);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-2*"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋";
				singleJ.SetID("悬挑板","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				// Vertical bars run Y-2*BHC across X-A2-50-BHC.
				L=Y-2*this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_Y);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="纵向底筋";
				singleJ.SetID("悬挑板","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F!="")
			{
				// The top-bar length adds A1 and L0 to X before one cover is subtracted; the two
				// zeros fill the slots where CaleAngleB passes its L_*1 and L_*2 values.
				L=X+A1+L0-this.m_BHC;
				NumJ=Y-2*this.m_BHC;
				tagJ=new PE.Format.clsTag(J_F);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L,0,0,NumJ,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.Name="负筋";
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-2*"+this.m_BHC,tagJ.TagJ.JMSpace); 
				singleJ.SetID("悬挑板","负筋",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_FB!="")
			{
				// Distribution bars from J_FB use the same length and count run as the vertical
				// bottom bars.
				L=Y-2*this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_FB);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="分布筋";
				singleJ.SetID("悬挑板","分布筋",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
		}
		/// <summary>
		/// 计算悬挑板模型2钢筋
		/// </summary>
		private void CaleB_XT2()
		{
			// Cantilever model 2 projects both ways: each axis's count run loses the other axis's
			// A2 or B2, 50 and one cover, and each axis has its own top-bar group.
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			int A1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A1"));
			int A2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A2"));
			int B1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B1"));
			int B2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B2"));
			int X=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X")));
			int Y=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y")));
			int X0=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("X0"));
			int Y0=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("Y0"));
			
			string J_F_X=this.m_parts.GetIcoParaValue("J_F_X");
			string J_F_Y=this.m_parts.GetIcoParaValue("J_F_Y");
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");


			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			int L=0,NumJ=0;
			PE.Format.clsTag tagJ;
			PE.Format.clsCaleInfo caleInfo;
			PE.GJ.clsSingleJ singleJ;
			if(J_X!="")
			{
				L=X-this.m_BHC;
				NumJ=Y-B2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_X);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-"+B2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋";
				singleJ.SetID("悬挑板","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				L=Y-this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_Y);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="纵向底筋";
				singleJ.SetID("悬挑板","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F_X!="")
			{
				// X0 extends the horizontal top bar the way L0 does in model 1: X=1500, A1=250,
				// X0=400 and BHC=15 give 2135.
				L=X+A1+X0-this.m_BHC;
				NumJ=Y-B2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_F_X);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L,0,0,NumJ,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-"+B2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace); 
				singleJ.Name="横向负筋";
				singleJ.SetID("悬挑板","负筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F_Y!="")
			{
				// The vertical top bar mirrors it with Y, B1 and Y0.
				L=Y+B1+Y0-this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_F_Y);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_B_FJ(L,0,0,NumJ,CGD,this.m_caleNumKind,tagJ.TagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="纵向负筋";
				singleJ.SetID("悬挑板","负筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
		}

		/// <summary>
		/// 计算悬挑板模型3钢筋
		/// </summary>
		private void CaleB_XT3()
		{
			// Cantilever model 3 matches model 1, except that the top bar comes from
			// GetSingleJ_LeftMao_RightZ, which receives A1, A2, X, the bend height and the cover
			// instead of a precomputed length.
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			int A1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A1"));
			int A2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A2"));
            int X=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X")));
			int Y=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y")));
            
			string J_F=this.m_parts.GetIcoParaValue("J_F");
            string J_FB=this.m_parts.GetIcoParaValue("J_FB");
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");


			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			int L=0,NumJ=0;
			PE.Format.clsTag tagJ;
			PE.Format.clsCaleInfo caleInfo;
			PE.GJ.clsSingleJ singleJ;
			if(J_X!="")
			{
				L=X-this.m_BHC;
				NumJ=Y-2*this.m_BHC;
				tagJ=new PE.Format.clsTag(J_X);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-2*"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋";
				singleJ.SetID("悬挑板","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				L=Y-2*this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_Y);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="纵向底筋";
				singleJ.SetID("悬挑板","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
            if(J_F!="")
            {
				// Only the count run is computed here; the helper takes the raw dimensions.
				NumJ=Y-2*this.m_BHC;
				tagJ=new PE.Format.clsTag(J_F);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_LeftMao_RightZ(A1,A2,X,CGD,NumJ,this.m_BHC,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-2*"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="负筋";
                singleJ.SetID("悬挑板","负筋",tagJ.TagJ,0);
                this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
            }
            if(J_FB!="")
            {
				L=Y-2*this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_FB);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="分布筋";
                singleJ.SetID("悬挑板","分布筋",tagJ.TagJ,0);
                this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
            }
		}
		/// <summary>
		/// 计算悬挑板模型4钢筋
		/// </summary>
		private void CaleB_XT4()
		{
			// Cantilever model 4 is model 2 with both top-bar groups built by
			// GetSingleJ_LeftMao_RightZ: the horizontal group from A1, A2 and X, the vertical
			// group from B1, B2 and Y.
			this.m_JPackages.AddNewPackage(this.m_name);
			this.m_JPackages[this.m_JPackages.Count-1].Num=this.m_num;

			int A1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A1"));
			int A2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("A2"));
			int B1=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B1"));
			int B2=Project.clsPub.ToInt(this.m_parts.GetIcoParaValue("B2"));
			int X=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("X")));
			int Y=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetIcoParaValue("Y")));
			
			string J_F_X=this.m_parts.GetIcoParaValue("J_F_X");
			string J_F_Y=this.m_parts.GetIcoParaValue("J_F_Y");
			string J_X=this.m_parts.GetIcoParaValue("J_X");
			string J_Y=this.m_parts.GetIcoParaValue("J_Y");


			string VerLen_FJ=this.m_parts.GetParaValue("VerLen_FJ");
			int CGD=this.m_H-this.m_BHC;
			if(VerLen_FJ=="板厚-保护层")
			{
			}
			else if(VerLen_FJ=="板厚-2*保护层")
			{
				CGD=this.m_H-2*this.m_BHC;
			}
			else if(VerLen_FJ=="无弯折")
			{
				CGD=0;
			}
			int L=0,NumJ=0;
			PE.Format.clsTag tagJ;
			PE.Format.clsCaleInfo caleInfo;
			PE.GJ.clsSingleJ singleJ;
			if(J_X!="")
			{
				L=X-this.m_BHC;
				NumJ=Y-B2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_X);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-"+B2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="横向底筋";
				singleJ.SetID("悬挑板","底筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_Y!="")
			{
				L=Y-this.m_BHC;
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_Y);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,NumJ,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="纵向底筋";
				singleJ.SetID("悬挑板","底筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F_X!="")
			{
				NumJ=Y-B2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_F_X);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_LeftMao_RightZ(A1,A2,X,CGD,NumJ,this.m_BHC,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,Y+"-"+B2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace); 
				singleJ.Name="横向负筋";
				singleJ.SetID("悬挑板","负筋-#1",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
			if(J_F_Y!="")
			{
				// The vertical group's count run uses the X deductions A2, 50 and the cover.
				NumJ=X-A2-50-this.m_BHC;
				tagJ=new PE.Format.clsTag(J_F_Y);
				caleInfo=this.GetCaleInfo(tagJ.TagJ);
				singleJ=Project.clsCaleJ.GetSingleJ_LeftMao_RightZ(B1,B2,Y,CGD,NumJ,this.m_BHC,this.m_caleNumKind,tagJ,caleInfo);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(this.m_caleNumKind,X+"-"+A2+"-50-"+this.m_BHC,tagJ.TagJ.JMSpace);
				singleJ.Name="纵向负筋";
				singleJ.SetID("悬挑板","负筋-#2",tagJ.TagJ,0);
				this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
			}
		}
		/// <summary>
		/// 填充单根钢筋分布筋
		/// </summary>
		public void AddSingleJ_FenBuJin_WithDaJ(PE.GJ.clsJPackage p_JPackage,string p_JName,int p_num,string p_tagStr,int p_L,int p_Lf)
		{
			// Unlike GetSingleJ_FenBuJin_WithDaJ, this walks every spec in TagJList, so a
			// multi-spec FBJ string yields one bar per spec, each added straight into p_JPackage.
			// It counts with m_caleNumKind and does not set NumWffs.
			PE.Format.clsTag tag=new PE.Format.clsTag(p_tagStr);
			for(int i=0;i<tag.TagJList.Count;i++)
			{
				// A fresh parameter list is built per spec, so d holds that spec's diameter when
				// the lap formula is filled in.
				ArrayList paras=new ArrayList();
				PE.Para.clsBasePara p=new PE.Para.clsBasePara();
				p.Name="d";
				p.Value=((PE.GJ.clsJ)tag.TagJList[i]).Dia.ToString();
				paras.Add(p);
				
				PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tag.TagJList[i]);
				PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tag.TagJList[i]);
				singleJ.Rate=((PE.GJ.clsJ)tag.TagJList[i]).Rate;
				singleJ.Dia=((PE.GJ.clsJ)tag.TagJList[i]).Dia;
				singleJ.DaJKind=caleInfo.JoinKind;
				singleJ.DaJLen=caleInfo.JoinWffs;
				singleJ.Name=p_JName;

				// DaJ_FenBuJin is a formula in d. With d substituted it is evaluated and added at
				// both ends: p_L=2000 and a lap of 300 give Len 2600, while Wffs keeps "2000+2*"
				// plus the formula text.
				string tempWffs=Project.clsPub.GetWffsBySwapPara(paras,this.m_parts.GetParaValue("DaJ_FenBuJin"));
				singleJ.Len=p_L+2*Project.clsPub.ToInt(Project.clsPub.CalExpression(tempWffs));
				singleJ.Wffs=p_L.ToString()+"+2*"+tempWffs;
				// The shape-code prefix depends on GetJRate of the bar's grade: 1 selects "001"
				// and any other result "000"; the code carries the lapped length.
				if(App.clsFunction.GetJRate(singleJ.Rate)==1)
					singleJ.Code="001|A="+singleJ.Len;
				else
					singleJ.Code="000|A="+singleJ.Len;
				// A fixed count in the tag wins over the spacing-based count; either way it is
				// multiplied by p_num.
				if(((PE.GJ.clsJ)tag.TagJList[i]).Num>0)
					singleJ.Num=p_num*((PE.GJ.clsJ)tag.TagJList[i]).Num;
				else
				{
					singleJ.Num=p_num*Project.clsPub.GetJNum(m_caleNumKind,p_Lf,tag.TagJList[i]);
				}
				singleJ.Class=this.m_JClass;
				p_JPackage.JCollection.Add(singleJ);
			}
		}
		/// <summary>
		/// 计算板坡屋面
		/// </summary>
		private void CaleB_P_2()
		{
			// The work setting gets the text "+1" appended and is used as the count mode for every
			// bar in this routine; the part's NumCaleKind is not used here.
			string strJCaleKind=this.m_work.GetWorkParaValue("板筋根数计算方式")+"+1";
			// One package per table row, named from the row's Name. The constructor's name and
			// part count are not used, and a row count of 0 becomes 1.
			for(int k=0;k<this.m_parts.Table.Rows.Count;k++)
			{
				this.m_JPackages.AddNewPackage(this.m_parts.GetOtherParaValue(k,"Name"));
				int parts_num=Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(k,"Num"));
				if(parts_num==0)
					parts_num=1;
				this.m_JPackages[this.m_JPackages.Count-1].Num=parts_num;

				// A1..A4, B2, H and H1 may be formulas; HD, B1 and B3 are parsed as plain text.
				int iA1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"A1")));
				int iA2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"A2")));
				int iA3=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"A3")));
				int iA4=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"A4")));
				// "B1" may hold an x/y pair: "200/250" gives 200 and 250, and a single "200" sets
				// both. Any other number of parts passes the whole text to ToInt for both. B3
				// below follows the same rule.
				string sB1=this.m_parts.GetOtherParaValue(k,"B1");
				string[] tempArr=sB1.Split('/');
				int iB1X=0, iB1Y=0;
				if(tempArr.Length==2)
				{
					iB1X=Project.clsPub.ToInt(tempArr[0]);
					iB1Y=Project.clsPub.ToInt(tempArr[1]);
				}
				else
				{
					iB1X=Project.clsPub.ToInt(sB1);
					iB1Y=Project.clsPub.ToInt(sB1);
				}
				
				string sB3=this.m_parts.GetOtherParaValue(k,"B3");
				tempArr=sB3.Split('/');
				int iB2X=0,iB2Y=0;
				if(tempArr.Length==2)
				{
					iB2X=Project.clsPub.ToInt(tempArr[0]);
					iB2Y=Project.clsPub.ToInt(tempArr[1]);
				}
				else
				{
					iB2X=Project.clsPub.ToInt(sB3);
					iB2Y=Project.clsPub.ToInt(sB3);
				}
				int iB2=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"B2")));
				int iH=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"H")));
				int iH1=Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_parts.GetOtherParaValue(k,"H1")));
				int iHD=Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(k,"HD"));
				// An HD of 0 falls back to the part height m_H.
				if(iHD==0)
					iHD=this.m_H;

				string sJ_XL=this.m_parts.GetOtherParaValue(k,"J_X_Left");
				string sJ_YL=this.m_parts.GetOtherParaValue(k,"J_Y_Left");
				string sJ_XR=this.m_parts.GetOtherParaValue(k,"J_X_Right");
				string sJ_YR=this.m_parts.GetOtherParaValue(k,"J_Y_Right");
				string sMaoL_XL=this.m_parts.GetOtherParaValue(k,"FJ_X_Left");
				string sMaoL_YL=this.m_parts.GetOtherParaValue(k,"FJ_Y_Left");
				string sMaoL_XR=this.m_parts.GetOtherParaValue(k,"FJ_X_Right");
				string sMaoL_YR=this.m_parts.GetOtherParaValue(k,"FJ_Y_Right");
				string sMl=this.m_parts.GetOtherParaValue(k,"ML");
				string sMl1=this.m_parts.GetOtherParaValue(k,"ML1");
				// ML and ML1 may be split by "/" into left and right values: "a/b" gives a to the
				// left and b to the right. Because of IndexOf(...) > 0, a leading slash does not
				// split, and without a slash both sides share the text.
				string sMl2=sMl,sMl3=sMl;
				string sMl1_1=sMl1,sMl1_2=sMl1;
				if(sMl.IndexOf("/")>0)
				{
					tempArr=sMl.Split('/');
					sMl2=tempArr[0];
					sMl3=tempArr[1];
				}
				if(sMl1.IndexOf("/")>0)
				{
					tempArr=sMl1.Split('/');
					sMl1_1=tempArr[0];
					sMl1_2=tempArr[1];
				}

				int L,num;
				if(sJ_XL!="")
				{
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sJ_XL);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					// Left-slope bottom bars run along the slope plus HD less one cover: H=1500,
					// A2=2000, HD=120 and BHC=15 give 2500+120-15=2605. ML's left part goes to the
					// overload that takes it.
					L=Project.clsPub.ROUND(Math.Sqrt((double)iH*(double)iH+(double)iA2*(double)iA2)+(double)iHD-this.m_BHC);
					num=iB2-iB1Y-iB2X-100;
					PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,num,sMl2,strJCaleKind,tagJ,caleInfo);
					singleJ.NumWffs=Project.clsPub.GetNumWffs(strJCaleKind,iB2+"-"+iB1Y+"-"+iB2X+"-100",tagJ.TagJ.JMSpace);
					singleJ.Name="横向底筋";
					singleJ.SetID("坡屋面","底筋-#1",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sJ_YL!="")
				{
					// Vertical bars have length iB2 and are counted along the slope over A2-A1:
					// H=1200 and A2-A1=1600 give 2000.
					L=iB2;
					num=Project.clsPub.ROUND(Math.Sqrt((double)iH*(double)iH + (double)(iA2-iA1)*(double)(iA2-iA1)));
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sJ_YL);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,num,strJCaleKind,tagJ,caleInfo);
					singleJ.Name="纵向底筋";
					singleJ.SetID("坡屋面","底筋-#2",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sMaoL_XL!="")
				{
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sMaoL_XL);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					PE.Para.clsBasePara p;

					System.Collections.ArrayList paras=new ArrayList();
					p=new PE.Para.clsBasePara();
					p.Name="d";
					p.Value=((PE.GJ.clsJ)tagJ.TagJ).Dia.ToString();
					paras.Add(p);
					
					p=new PE.Para.clsBasePara();
					p.Name="M";
					p.Value=caleInfo.MaoLen.ToString();
					paras.Add(p);

					// ML1's left part is a formula in d and M, where M is the anchor length from
					// caleInfo. It is evaluated and added to the slope length in the shape code,
					// whose two legs are HD-2*BHC, 90 for HD=120 and BHC=15.
					int ML=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(paras,sMl1_1)));
					L=Project.clsPub.ROUND(Math.Sqrt((double)iH*(double)iH+(double)iA2*(double)iA2));
					num=iB2-iB1Y-iB2X-100;
					PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tagJ.TagJ,caleInfo);
					singleJ.NumWffs=Project.clsPub.GetNumWffs(strJCaleKind,iB2+"-"+iB1Y+"-"+iB2X+"-100",tagJ.TagJ.JMSpace);
					// Num comes from evaluating the count formula text rather than from GetJNum.
					singleJ.Num=Project.clsPub.ToInt(Project.clsPub.CalExpression(singleJ.NumWffs));
					singleJ.Name="横向负筋";
					singleJ.Code=Project.clsPub.GetJCode("210",L+ML,iHD-2*m_BHC,iHD-2*m_BHC);
					singleJ.SetID("坡屋面","负筋-#1",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sMaoL_YL!="")
				{
					// Vertical top bars take iB2 plus the X part of B1 and the Y part of B3, less
					// two covers, and are counted with GetJNum over the left slope length.
					L=iB2+iB1X+iB2Y-2*this.m_BHC;
					num=Project.clsPub.ROUND(Math.Sqrt((double)iH*(double)iH + (double)(iA2-iA1)*(double)(iA2-iA1)));
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sMaoL_YL);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tagJ.TagJ,caleInfo);
					singleJ.Num=Project.clsPub.GetJNum(strJCaleKind,num,tagJ.TagJ.JMSpace);
					singleJ.Name="纵向负筋";
					singleJ.Code=Project.clsPub.GetJCode("210",L,iHD-2*m_BHC,iHD-2*m_BHC);
					singleJ.SetID("坡屋面","底筋-#2",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sJ_XR!="")
				{
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sJ_XR);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					// The right slope uses H1 and A3 in place of H and A2, together with ML's
					// right part.
					L=Project.clsPub.ROUND(Math.Sqrt((double)iH1*(double)iH1+(double)iA3*(double)iA3)+(double)iHD-this.m_BHC);
					num=iB2-iB1Y-iB2X-100;
					PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,num,sMl3,strJCaleKind,tagJ,caleInfo);
					singleJ.Name="横向底筋";
					singleJ.SetID("坡屋面","底筋-#3",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sJ_YR!="")
				{
					L=iB2;
					// Right vertical bottom bars are counted along sqrt(H1²+(A4-A3)²).
					num=Project.clsPub.ROUND(Math.Sqrt((double)iH1*(double)iH1+(double)(iA4-iA3)*(double)(iA4-iA3)));
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sJ_YR);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					PE.GJ.clsSingleJ singleJ=Project.clsCaleJ.GetSingleJ_Ortho(L,num,strJCaleKind,tagJ,caleInfo);
					singleJ.Name="纵向底筋";
					singleJ.SetID("坡屋面","底筋-#4",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sMaoL_XR!="")
				{
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sMaoL_XR);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					PE.Para.clsBasePara p;

					System.Collections.ArrayList paras=new ArrayList();
					p=new PE.Para.clsBasePara();
					p.Name="d";
					p.Value=((PE.GJ.clsJ)tagJ.TagJ).Dia.ToString();
					paras.Add(p);
					
					p=new PE.Para.clsBasePara();
					p.Name="M";
					p.Value=caleInfo.MaoLen.ToString();
					paras.Add(p);

					int ML=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(paras,sMl1_2)));

					// Here ML is folded into L before GetJCode, so the code length takes the same
					// form as the left side's L+ML.
					L=Project.clsPub.ROUND(Math.Sqrt((double)iH1*(double)iH1+(double)iA3*(double)iA3))+ML;
					num=iB2-iB1Y-iB2X-100;
					PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tagJ.TagJ,caleInfo);
					singleJ.NumWffs=Project.clsPub.GetNumWffs(strJCaleKind,iB2+"-"+iB1Y+"-"+iB2X+"-100",tagJ.TagJ.JMSpace);
					singleJ.Num=Project.clsPub.ToInt(Project.clsPub.CalExpression(singleJ.NumWffs));
					singleJ.Name="横向负筋";
					singleJ.Code=Project.clsPub.GetJCode("210",L,iHD-2*m_BHC,iHD-2*m_BHC);
					singleJ.SetID("坡屋面","负筋-#3",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
				if(sMaoL_YR!="")
				{
					// Same length rule as the left vertical top bars.
					L=iB2+iB1X+iB2Y-2*this.m_BHC;
					// The count run for the right top bars is computed from iH1 together with the
					// right-side run A4-A3.
					num=Project.clsPub.ROUND(Math.Sqrt((double)iH1*(double)iH1 + (double)(iA4-iA3)*(double)(iA4-iA3)));
					PE.Format.clsTag tagJ=new PE.Format.clsTag(sMaoL_YR);
					PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tagJ.TagJ);
					PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tagJ.TagJ,caleInfo);
					singleJ.Num=Project.clsPub.GetJNum(strJCaleKind,num,tagJ.TagJ.JMSpace);
					singleJ.Name="纵向负筋";
					singleJ.Code=Project.clsPub.GetJCode("210",L,iHD-2*m_BHC,iHD-2*m_BHC);
					singleJ.SetID("坡屋面","负筋-#4",tagJ.TagJ,0);
					this.m_JPackages[this.m_JPackages.Count-1].JCollection.Add(singleJ);
				}
			}
		}
		/// <summary>
		/// 计算分布筋
		/// </summary>
		public PE.GJ.clsSingleJ GetSingleJ_FenBuJin(string p_JName,int p_num,string p_tagStr,int p_L,int p_Lf)
		{
			// Builds one straight distribution bar of length p_L, with no lap, from the tag's
			// first spec. The count comes from the tag's fixed Num or from spacing over p_Lf.
			PE.Format.clsTag tag=new PE.Format.clsTag(p_tagStr);
			PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tag.TagJ);
			PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tag.TagJ);
			singleJ.Rate=((PE.GJ.clsJ)tag.TagJ).Rate;
			singleJ.Dia=((PE.GJ.clsJ)tag.TagJ).Dia;
			singleJ.DaJKind=caleInfo.JoinKind;
			singleJ.DaJLen=caleInfo.JoinWffs;
			singleJ.Name=p_JName;
			singleJ.Len=p_L;
			singleJ.Wffs=p_L.ToString();
			if(App.clsFunction.GetJRate(singleJ.Rate)==1)
				singleJ.Code="001|A="+p_L;
			else
				singleJ.Code="000|A="+p_L;
			if(((PE.GJ.clsJ)tag.TagJ).Num>0)
				singleJ.Num=p_num*((PE.GJ.clsJ)tag.TagJ).Num;
			else
			{
				// The count mode is the part's NumCaleKind_FBJ first, then the work's "板钢筋根数计算方式"
				// when empty. NumWffs is then rewritten by GetNumWffs_WithSameNum to carry p_num.
				string NumCalcKind=this.m_parts.GetParaValue("NumCaleKind_FBJ");
				if(NumCalcKind=="")
					NumCalcKind=this.m_work.GetWorkParaValue("板钢筋根数计算方式");
				singleJ.Num=p_num*Project.clsPub.GetJNum(NumCalcKind,p_Lf,tag.TagJ);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(NumCalcKind,p_Lf.ToString(),tag.TagJ.JMSpace);
				singleJ.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(singleJ.NumWffs,p_num);
			}
			singleJ.Class=this.m_JClass;
			// A length of exactly 0 keeps its count; only negatives are cleared, after Class has
			// been set.
			if(p_L<0)//长度小于0，则个数置为0
				singleJ.Num=0;
			return singleJ;
		}
		/// <summary>
		/// 计算带搭接的分布筋
		/// </summary>
		public PE.GJ.clsSingleJ GetSingleJ_FenBuJin_WithDaJ(string p_JName,int p_num,string p_tagStr,int p_L,int p_Lf)
		{
			// Same as GetSingleJ_FenBuJin, but Len adds two evaluated DaJ_FenBuJin laps for the
			// first spec's diameter, and the shape code carries that lapped length.
			PE.Format.clsTag tag=new PE.Format.clsTag(p_tagStr);
			ArrayList paras=new ArrayList();
			PE.Para.clsBasePara p=new PE.Para.clsBasePara();
			p.Name="d";
			p.Value=((PE.GJ.clsJ)tag.TagJ).Dia.ToString();
			paras.Add(p);
				
			PE.GJ.clsSingleJ singleJ=new PE.GJ.clsSingleJ(tag.TagJ);
			PE.Format.clsCaleInfo caleInfo=this.GetCaleInfo(tag.TagJ);
			singleJ.Rate=((PE.GJ.clsJ)tag.TagJ).Rate;
			singleJ.Dia=((PE.GJ.clsJ)tag.TagJ).Dia;
			singleJ.DaJKind=caleInfo.JoinKind;
			singleJ.DaJLen=caleInfo.JoinWffs;
			singleJ.Name=p_JName;

			string tempWffs=Project.clsPub.GetWffsBySwapPara(paras,this.m_parts.GetParaValue("DaJ_FenBuJin"));
			singleJ.Len=p_L+2*Project.clsPub.ToInt(Project.clsPub.CalExpression(tempWffs));
			singleJ.Wffs=p_L.ToString()+"+2*"+tempWffs;

			if(App.clsFunction.GetJRate(singleJ.Rate)==1)
				singleJ.Code="001|A="+singleJ.Len;
			else
				singleJ.Code="000|A="+singleJ.Len;
			if(((PE.GJ.clsJ)tag.TagJ).Num>0)
				singleJ.Num=p_num*((PE.GJ.clsJ)tag.TagJ).Num;
			else
			{
				string NumCalcKind=this.m_parts.GetParaValue("NumCaleKind_FBJ");
				if(NumCalcKind=="")
					NumCalcKind=this.m_work.GetWorkParaValue("板钢筋根数计算方式");
				singleJ.Num=p_num*Project.clsPub.GetJNum(NumCalcKind,p_Lf,tag.TagJ);
				singleJ.NumWffs=Project.clsPub.GetNumWffs(NumCalcKind,p_Lf.ToString(),tag.TagJ.JMSpace);
				singleJ.NumWffs=Project.clsPub.GetNumWffs_WithSameNum(singleJ.NumWffs,p_num);
			}
			singleJ.Class=this.m_JClass;
			// The check uses p_L before the laps: p_L=-200 with laps of 300 still gives Len 400,
			// but the count becomes 0.
			if(p_L<0)//长度小于0，则个数置为0
				singleJ.Num=0;
			return singleJ;
		}
		
		/// <summary>
		/// 计算构件钢筋长度信息
		/// </summary>
		/// <param name="p_tagJ"></param>
		/// <returns></returns>
		public PE.Format.clsCaleInfo GetCaleInfo(PE.GJ.clsTagJ p_tagJ)
		{
			// Every caleInfo passed to the helpers comes from here, built from the constructor's
			// grade, thickness text and coefficients, so changing those fields changes all
			// results.
			return Project.clsCaleJ.GetCaleInfo(this.m_work,this.m_parts,p_tagJ,this.m_JKind,this.m_BH,this.m_CoeMao,this.m_CoeDaJ);
		}
		
	}
}
