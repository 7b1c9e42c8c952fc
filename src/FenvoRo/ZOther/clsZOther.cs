/*
 * Works out the rebar and material quantities for a single-storey structural column from the
 * parameters of a saved part drawing. The constructor loads the part, reads its count, cover,
 * board number and coefficients, and maps its kind to a rebar class. GetGangJPackages builds main,
 * dowel and stirrup bars through CaleGZ1 into a package collection kept in a field.
 * GetWorkNumPackages turns the same dimensions into concrete and formwork expressions, in metres,
 * and passes other material codes to a shared calculator.
 */
using System.Collections;
using Ruler;

namespace FenvoRo.ZOther
{
	public class clsZOther
	{
		/// <summary>
		/// Source of every dimension and setting that the methods read; it is built once in the
		/// constructor.
		/// </summary>
		private PE.Parts.clsParts m_parts;
		private PE.Work.clsWork m_work;
		private string m_name;
		private int m_num;					//构件数量	
		private int m_BHC;					//保护层厚度
		private string m_BH;				//板号
		private string m_JClass;			//钢筋大类别
		private string m_CoeMao = "1";		//锚固系数
		private string m_CoeDaJ = "1";		//搭接系数
		/// <summary>
		/// Keeps its state between calls, so each call to GetGangJPackages for a matching part adds
		/// another package to the same collection.
		/// </summary>
		private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="p_name">名称</param>
		/// <param name="p_icoKind">选图类型(A/B/C/S/Z...)</param>
		/// <param name="p_ID">选图号</param>
		/// <param name="p_work">工程对象</param>
		public clsZOther(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
		{
			// This static path is set before the parts object is built, so it is already in place
			// while the part loads.
			Ruler.clsFunction.PATH = Project.clsPub.Path;
			m_name = p_name;
			m_work = p_work;
			m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
			m_parts.Work = m_work;
			// Cover, count and board number come from the part's own parameters, and the two
			// coefficients replace their default of "1" with whatever the part stores.
			m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
			m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_Z"));
			m_BH = m_parts.GetParaValue("BH_Z");
			m_CoeMao = m_parts.GetParaValue("Coe_Mao");
			m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");			

			string partsKind = m_parts.GetParaValue("PartsKind");
			PE.Config.clsPartsKind pk = new PE.Config.clsPartsKind();
			// The part kind maps to the rebar class that is stamped on every bar produced here.
			m_JClass = pk.GetGangJClass(partsKind);
		}

		/// <summary>
		/// 得到构件的钢筋工程量
		/// </summary>
		/// <returns>计算的钢筋工程量对象(注意：搭接在方法中已计算)</returns>
		public PE.GJ.clsJPackages GetGangJPackages()
		{
			// Bars are only computed for this one part name; for any other name the collection
			// gets no new package and is returned with only its class filled.
			if(m_parts.Name == "单层构造柱")
			{
				m_JPackages.AddNewPackage(m_name);
				// The count goes on the package just appended, which is the last one in the
				// collection.
				m_JPackages[m_JPackages.Count - 1].Num = m_num;				
				CaleGZ1();	
			}			
			Project.clsPub.FillJClass(m_JPackages, m_JClass);
			return m_JPackages;
		}

		//计算GZ1图集的构造柱主筋
		private void CaleGZ1()
		{
			int len1 = 0;			//钢筋根数
			int len2 = 0;			//钢筋长度
			//首先计算主筋
			int Hc = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Hc", "Main")));											//构件净高度
			int Hl1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Hl1", "Main")));										//构造柱与框架梁之间的间距
			int Hl2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Hl2", "DownMaoKind")));									//构造柱与基础梁之间的间距
			int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B", "Main")));													//构件背墙厚度
			int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H", "Main")));													//构件纵墙宽度
			int LC = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("LC", "DownMaoKind")));												//LC构造柱主筋竖直插入基础梁总长度
			string P_DownMaoKind = m_parts.GetParaValue("DownMaoKind");
			string Z1MainJIco = m_parts.GetIcoParaValue("J1", "Main");
			string Z1GuJIco = m_parts.GetIcoParaValue("J2", "Main");
			PE.Format.clsTag mainJTag = new PE.Format.clsTag(Z1MainJIco);
			// With direct anchorage, each bar spec becomes one vertical bar over the net height
			// Hc-Hl1, and the shared helper handles the anchorage. In the other case each spec is
			// split into a main bar and a lower dowel bar.
			if(P_DownMaoKind == "直接锚固")
			{
				for(int i=0; i<mainJTag.TagJList.Count; i++)
				{
					PE.Format.clsCaleInfo cInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mainJTag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);
					string L_Up = m_parts.GetParaValue("L_Up");
					string L_Down = m_parts.GetParaValue("L_Down");
					PE.GJ.clsSingleJ j = Project.clsCaleJ.GetSingleJWithVerMao(L_Up, L_Down, m_BHC, (Hc-Hl1), Hl1, Hl2, mainJTag.TagJList[i], cInfo, "Up");		//不考虑Hl2但锚入墙厚大于主筋6*d时
					j.Name = "主筋";
					j.Class = m_JClass;
					m_JPackages[0].JCollection.Add(j);//加入第一个打包
				}
			}
			else
			{
				for(int i=0; i<mainJTag.TagJList.Count; i++)
				{
					PE.Format.clsCaleInfo cInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, mainJTag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);
					//1.创建实参对象，把重要的钢筋信息传进表达式	
					ArrayList arrayPaths = new ArrayList();
					PE.Para.clsBasePara para = new PE.Para.clsBasePara();
					para.Name = "d";
					// The diameter is exposed to formulas as parameter "d".
					para.Value = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Dia.ToString();
					arrayPaths.Add(para);
					//2.计算主筋
					string L_Up = m_parts.GetParaValue("L_Up");
					int nL_Up = Project.clsPub.ToInt(Project.clsPub.CalExpression(L_Up));
					string L_Down = m_parts.GetParaValue("L_Down");
					int nL_Down = Project.clsPub.ToInt(Project.clsPub.CalExpression(L_Down));
					PE.GJ.clsSingleJ j = new PE.GJ.clsSingleJ();
					j.Name = "主筋";
					j.Rate = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Rate;
					j.Dia = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Dia;
					j.DaJKind = cInfo.JoinKind;
					j.DaJLen = cInfo.JoinWffs;
					j.Class = m_JClass;
					j.Num = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Num;
					len1 = Hc - Hl1;	//钢筋根数长度计算（非插值）
					string wffs = "";	//计算公式
					// The top segment takes the larger of the anchorage remainder and L_Up.
					// Example: MaoLen 800, Hl1 500, cover 25 gives 325; against an L_Up of 200 it
					// gives len2=325.
					if(cInfo.MaoLen - Hl1 + m_BHC > nL_Up)
					{
						len2 = cInfo.MaoLen - Hl1 + m_BHC;
						wffs = cInfo.MaoWffs;
					}
					else
					{
						len2 = nL_Up;
						wffs = Hl1 + "-" + m_BHC + "+" + L_Up;
					}
					// Continuing the example with Hc 3000 and LC 600: len1 = 2500-600+500-25 =
					// 2375.
					len1 = len1 - LC + Hl1 - m_BHC;	//钢筋根数前半长度（只在计算根数时调用）
					j.Wffs = (Hc - Hl1) + "-" + LC + "+" + wffs;	//前半段计算公式
					//根据连接方式得到定尺
					if(App.clsFunction.GetJRate(j.Rate) == 1) j.Code = Project.clsPub.GetJCode("102", len1, len2);
					else j.Code = Project.clsPub.GetJCode("100", len1, len2);
					m_JPackages[0].JCollection.Add(j);
					//再计算插筋
					j = new PE.GJ.clsSingleJ();
					j.Name = "插筋";
					j.Rate = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Rate;
					j.Dia = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Dia;
					j.DaJKind = cInfo.JoinKind;
					j.DaJLen = cInfo.JoinWffs;
					j.Class = m_JClass;
					j.Num = ((PE.GJ.clsJ)mainJTag.TagJList[i]).Num;
					// The dowel runs through Hl2 less the cover, plus the insert length LC and the
					// lap. Example: 400-25+600+300 gives 1275.
					len1 = Hl2 - m_BHC + LC + cInfo.DaJLen;
					// As with the top end, the larger of the anchorage remainder and L_Down is
					// used.
					if(cInfo.MaoLen - Hl2 + m_BHC > nL_Down)
					{
						len2 = cInfo.MaoLen - Hl2 + m_BHC;
						j.Wffs = LC + "+" + cInfo.MaoWffs + "+" + cInfo.DaJWffs;
					}
					else
					{
						len2 = nL_Down;	//下端无锚固要求时(根数为非插值式，按一段计算)
						j.Wffs = Hl2 + "-" + m_BHC + "+" + L_Down + "+" + LC + "+" + cInfo.DaJWffs;
					}
					if(App.clsFunction.GetJRate(j.Rate) == 1) j.Code = Project.clsPub.GetJCode("102", len1, len2);
					else j.Code = Project.clsPub.GetJCode("100", len1, len2);
					m_JPackages[0].JCollection.Add(j);//加入第一个打包
				}
			}

			//再计算箍筋
			string Z1GuJIco1 = m_parts.GetIcoParaValue("J2", "Main");
			PE.Format.clsTag Z1GuJTag1 = new PE.Format.clsTag(Z1GuJIco1);
			// The two sides of the rectangular stirrup are measured from wall thickness B and
			// width H, each reduced by the cover.
			len1 = Project.clsPub.GetLen_rectangleGuJ(B, m_BHC, Z1GuJTag1.TagJ);
			len2 = Project.clsPub.GetLen_rectangleGuJ(H, m_BHC, Z1GuJTag1.TagJ);
			PE.GJ.clsSingleJ GuJ = new PE.GJ.clsSingleJ();
			GuJ.Name = "箍筋";
			GuJ.Rate = ((PE.GJ.clsJ)Z1GuJTag1.TagJ).Rate;
			GuJ.Dia = ((PE.GJ.clsJ)Z1GuJTag1.TagJ).Dia;
			// Stirrups carry the main rebar class with "G" appended.
			GuJ.Class = m_JClass + "G";
			int gujLen = Hc - Hl1;
			int p_LenGJ = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L_JM_Up", "Main")); //获取图集中范围箍长度
			int p_BottomLenGJ = Project.clsPub.ToInt(m_parts.GetIcoParaValue("L_JM_Down", "DownMaoKind"));
			// The stirrup count comes from the net height and the densified zones at the top and
			// bottom.
			GuJ.Num = Project.clsCaleJ.GetGuJNum(gujLen, p_LenGJ, p_BottomLenGJ, Z1GuJTag1.TagJ);		//获取箍筋根数
			// The shape code stores both side lengths, as A and B.
			GuJ.Code = "300" + "|A=" + len1.ToString() + ",B=" + len2.ToString();
			m_JPackages[0].JCollection.Add(GuJ);
		}
		
		//计算GZ2图集的构造柱主筋
		private void CaleGZ2()
		{
		}

		/// <summary>
		/// 计算该构件的工料工程量
		/// </summary>
		/// <returns></returns>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
			#region 构件尺寸参数变量
			//构件净高度
			int Hc = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Hc", "Main")));	
			//构造柱与框架梁之间的间距
			int Hl1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Hl1", "Main")));										
			//构造柱与基础梁之间的间距
			int Hl2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Hl2", "DownMaoKind"));									
			//构件背墙厚度
			int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B", "Main")));													
			//构件纵墙宽度
			int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H", "Main")));													

			//换算单位
			double h = H/1000.0;
			// Millimetres are turned into metres, so every formula below gives cubic or square
			// metres.
			double b = B/1000.0;
			#endregion

			PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
			PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
			package.PartsName = m_name;
			package.PartsNum = m_num;
			string WorkNumSetup = m_parts.GetParaValue("WorkNumSetup");
			package.AddMatePackage(WorkNumSetup);
			for(int i=0; i<package.MateCount; i++)
			{
				if(package.GetMatePackage(i).Code == "HNT")		//混凝土计算式	
				{
					string calekind = package.GetMatePackage(i).CaleKind;
					double len = 0;
					// "净高" uses the net height Hc-Hl1; any other kind uses the full height Hc.
					if(calekind == "净高") len = (Hc-Hl1)/1000.0;
					else len = Hc/1000.0;
					// Concrete is section times length. Example: B=H=240, Hc 3000, Hl1 500, net
					// height gives "0.24*0.24*2.5".
					string strwffs = b + "*" + h + "*" + len;
					PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(strwffs, "");
					package.GetMatePackage(i).AddWffs(wffs);
				}
				else if(package.GetMatePackage(i).Code == "MB")		//模板计算式
				{
					string calekind = package.GetMatePackage(i).CaleKind;
					double len = 0;
					if(calekind == "净高") len = (Hc-Hl1)/1000.0;
					else len = Hc/1000.0;
					// Formwork is the section perimeter times length.
					string strwffs =  "2*(" + b + "+" + h + ")*" + len;
					PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(strwffs, "");
					package.GetMatePackage(i).AddWffs(wffs);
				}
				else
				{
					// Material codes other than these two are filled by the shared work-quantity
					// calculator at the same index.
					Project.clsCaleWorkNum.CaleOtherWorkNum(package, i);
				}
			}
			packages.Add(package);
			return packages;
		}
	}
}
