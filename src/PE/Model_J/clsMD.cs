/*
 * Builds one support-chair bar named 马凳筋 from a bar tag string and the public fields set before
 * the call. Slab thickness, cover and top-bar diameter fix the vertical leg. L1 and L2 are
 * expressions that may use d, evaluated with the tag's diameter. Para_Kind picks which shape code
 * and legs go into the bar's code string.
 */
using System.Collections;
using System.Windows.Forms;
using PE.Format;
using PE.Para;
using App;
using PE.GJ;

namespace PE.Model_J
{
	/// <summary>
	/// clsJ_MD 的摘要说明。
	/// </summary>
	public class clsMD
	{
		public string Para_Kind="顶部平直";        //1:顶部平直 2：底部平直 3：顶部弯折  4：底部弯折
		public string Para_L1="100";       //左平直长度或左侧高度
		public string Para_L2="100";       //右平直长度或右侧高度
		public int Para_UpDia=0;       //上部筋直径
		public int Para_BH=0;          //当前板厚
		public int Para_BHC=0;         //当前保护层
		public int Para_Angle=60;        //弯折时的夹角
		public clsMD()
		{
		}

		public clsSingleJ GetSingleJ(string p_J, int p_num)
		{
			clsTag Tag=new clsTag(p_J);
			ArrayList ArrWffsPara=new ArrayList();
			Para.clsBasePara BasePara=new Para.clsBasePara();
			BasePara.Name="d";
			BasePara.Value=Tag.TagJ.Dia.ToString();
			ArrWffsPara.Add(BasePara);
			// The d parameter is replaced by the tag diameter before the expression is evaluated
			// and converted to int, so L1 and L2 scale with the bar size.
			int L1=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(ArrWffsPara,this.Para_L1)));
			int L2=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(ArrWffsPara,this.Para_L2)));
			// Example: BH 120, BHC 15 and UpDia 10 give a leg L of 95.
			int L=Para_BH-Para_BHC-Para_UpDia;
			
			clsSingleJ SJ= new  clsSingleJ(Tag.TagJ);
			SJ.Rate=Tag.TagJ.Rate;
			SJ.Dia=Tag.TagJ.Dia;
			if(Para_Kind=="顶部平直")
			{
				SJ.Code=Project.clsPub.GetJCode("435",L1,L,L2) ;
			}
			else
			{
				// Any kind other than 顶部平直 divides the leg by COS of half Para_Angle. The cast to
				// double keeps half-angles exact, so 45 passes 22.5 rather than the 22 that
				// integer division would give.
				L=Project.clsPub.ROUND((Para_BH-Para_BHC-Para_UpDia)/Project.clsPub.COS((double)Para_Angle/2));
				// When L2 is 0 or less, the code uses L for both lengths instead of L and L2.
				if(L2>0)
				{
					SJ.Code=Project.clsPub.GetJCode("354",L,L2) ;
				}
				else
				{
					SJ.Code=Project.clsPub.GetJCode("128",L,L) ;
				}
			}
			SJ.Name="马凳筋";
			SJ.Num=p_num;
			return SJ;
		}
	}
}
