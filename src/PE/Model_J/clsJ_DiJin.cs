/*
 * Works out a bottom bar's length from the span and support widths, using the method named in
 * Para_CaleKind_DiJin. It then builds the bar through clsJ_Base and gives it a straight-bar code
 * and the name 底筋. The setting is compared with enum member names, so it must hold a name exactly.
 */
using PE.Format;
using PE.GJ;

namespace PE.Model_J
{
	/// <summary>
	/// 底筋计算（clsJ_FuJin 的对应类）。L为轴线跨长，B1/B4为左/右支座轴线外侧宽，B2/B3为左/右支座轴线内侧宽
	/// </summary>
	public class clsJ_DiJin:clsJ_Base
	{
		/// <summary>
		/// 取值见 CaleKind_DiJin：轴线长、外边减保护层、净跨长加锚固、压梁三分之二；空或其它按轴线长
		/// </summary>
		public string Para_CaleKind_DiJin="";
		/// <summary>
		/// 底筋锚固长度算式（d为直径），用于"净跨长加锚固"
		/// </summary>
		public string Para_MinMao_DiJin="";
		/// <summary>
		/// Cover thickness, subtracted once at each end in 外边减保护层.
		/// </summary>
		public int Para_BHC=0;

		public clsJ_DiJin()
		{
		}

		public clsSingleJ GetSingleJ(int p_L,int p_B1,int p_B2,int p_B3,int p_B4,clsTagJ p_tagJ,clsCaleInfo p_CI)
		{
			int len=p_L;
			if(Para_CaleKind_DiJin==CaleKind_DiJin.外边减保护层.ToString())
			{
				// Example: L=6000, B1=B4=200, Para_BHC=25 gives 6000+400-50=6350.
				len=p_L+p_B1+p_B4-2*Para_BHC;
			}
			else if(Para_CaleKind_DiJin==CaleKind_DiJin.净跨长加锚固.ToString())
			{
				// Example: L=6000, B2=B3=150 gives a net span of 5700, plus the anchorage length
				// counted twice.
				len=p_L-p_B2-p_B3+2*GetLen_Mao(p_tagJ,Para_MinMao_DiJin);
			}
			else if(Para_CaleKind_DiJin==CaleKind_DiJin.压梁三分之二.ToString())
			{
				// 两端各伸入支座宽度的2/3
				len=p_L-p_B2-p_B3+Project.clsPub.ROUND((p_B1+p_B2)*2.0/3)+Project.clsPub.ROUND((p_B3+p_B4)*2.0/3);
			}
			return GetSingleJ(len,p_tagJ,p_CI);
		}

		/// <summary>
		/// 已知长度的直底筋，一级钢带弯钩
		/// </summary>
		public clsSingleJ GetSingleJ(int p_len,clsTagJ p_tagJ,clsCaleInfo p_CI)
		{
			// Starts from the bar that clsJ_Base builds from the tag and the calculation info,
			// then sets its code and name here.
			clsSingleJ SJ=GetSingleJ(p_tagJ,p_CI);
			SJ.Code=Project.clsCaleJ.GetJCode_Orth(SJ.Rate,p_len);
			SJ.Name="底筋";
			return SJ;
		}
	}
}
