/*
 * Builds single rebar records named "负筋" and works out their shape codes from the thickness, cover
 * and bend settings held in the public Para_ fields. Each public GetSingleJ overload first takes a
 * base record from the inherited GetSingleJ(p_tagJ, p_CI), then sets its Code. Two overloads get
 * it from a protected GetCode, which picks a three-character short code from a kind string such as
 * "1-0" and gets leg lengths from GetVerLen_FuJin. All these methods read the Para_ fields, so
 * those fields must be set before any call.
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
	/// clsJ_FuJin 的摘要说明。
	/// </summary>
	public class clsJ_FuJin:clsJ_Base
	{
		/// <summary>
		/// The string values are compared exactly against "锚固", "板厚-保护层" and "无弯折"; anything else
		/// falls to the default method.
		/// </summary>
		public string Para_CaleKind_FuJin_OutSide="";
		public string Para_CaleKind_FuJin_WZ="";
        /// <summary>
        /// Expression text in which "d" is replaced by the bar diameter before it is evaluated; the
        /// result is the lowest leg length allowed on the anchored path.
        /// </summary>
        public string Para_MinVerLen_FuJin = "";
		public int Para_BH=0;
		public int Para_BHC=0;

		public clsJ_FuJin()
		{
		}
		/// <summary>
		/// The overall length grows at each end whose kind character is not "0"; see the
		/// nine-argument GetCode.
		/// </summary>
		public clsSingleJ GetSingleJ(string p_FuJinKind ,string p_OutDoc, int p_L,int p_B1 ,int p_B2 ,int p_B3, int p_B4,clsTagJ p_tagJ,clsCaleInfo p_CI)
		{
			clsSingleJ SJ=GetSingleJ(p_tagJ,p_CI);
			SJ.Code=GetCode(p_FuJinKind,p_OutDoc,p_L,p_B1,p_B2,p_B3,p_B4,p_tagJ,p_CI);
			SJ.Name="负筋";
			return SJ;
		}
		public clsSingleJ GetSingleJ(string p_FuJinKind, string p_OutDoc, int p_TagLen, int p_B1, int p_B2, clsTagJ p_tagJ, clsCaleInfo p_CI)
		{
			clsSingleJ SJ=GetSingleJ(p_tagJ,p_CI);
			SJ.Code=GetCode(p_FuJinKind,p_OutDoc,p_TagLen,p_B1,p_B2,p_tagJ,p_CI);
			SJ.Name="负筋";
			return SJ;
		}

		/// <summary>
		/// p_Kind 4 gives "000", 1 or 3 gives "265", and 0 or 2 gives "210"; any other value leaves
		/// ShortCode empty. Both legs get the same length: with Para_BH=120 and Para_BHC=15, that
		/// is 105 for "板厚-保护层" or 90 by default.
		/// </summary>
		public clsSingleJ GetSingleJ(int p_Kind, int p_TagLen, clsTagJ p_tagJ, clsCaleInfo p_CI)
		{
			clsSingleJ SJ=GetSingleJ(p_tagJ,p_CI);
			string ShortCode="";
			//无弯钩
			if (p_Kind==4) 
			{
				ShortCode="000";
			}
			//有平直弯钩
			else if (p_Kind==1 || p_Kind==3)
			{
				ShortCode="265";
			}
			//有弯折
			else if (p_Kind==0 || p_Kind==2)
			{
				ShortCode="210";
			}

            #region 计算末端弯钩长度时根据参数计算
            int LenWan1, LenWan2;
            LenWan1 = 0; LenWan2 = 0;
            if (this.Para_CaleKind_FuJin_WZ == "板厚-保护层")
            {
                //板厚-保护层
                LenWan1 = this.Para_BH - this.Para_BHC;
                LenWan2 = this.Para_BH - this.Para_BHC;
                SJ.Code = Project.clsPub.GetJCode(ShortCode, p_TagLen, LenWan1, LenWan2);
            }
            else if (this.Para_CaleKind_FuJin_WZ == "无弯折")
            {
                // "无弯折" ignores ShortCode and gives a straight bar from the grade and length.
                SJ.Code =Project.clsCaleJ.GetJCode_Orth(SJ.Rate, p_TagLen);
            }
            else
            {
                //板厚-2*保护层------------------------
                LenWan1 = this.Para_BH - 2 * this.Para_BHC;
                LenWan2 = this.Para_BH - 2 * this.Para_BHC;
                SJ.Code = Project.clsPub.GetJCode(ShortCode, p_TagLen, LenWan1, LenWan2);
            }
            #endregion

			return SJ;
		}

		#region 内部方法
		//内部方法
		protected string GetCode(string p_FuJinKind, string p_OutDoc,int p_L,int p_B1,int p_B2,int p_B3,int p_B4,clsTagJ p_tagJ,clsCaleInfo p_CI)
		{	//Body:
			int L=0;
			int LenWan1=0,  LenWan2=0;
			int LenWan3=0;	
			//计算弯钩长度：左弯钩,右弯钩
			LenWan1=GetVerLen_FuJin(p_OutDoc.Substring(0,1),p_B1,p_B2,p_tagJ,p_CI);
			LenWan3=GetVerLen_FuJin(p_OutDoc.Substring(2,1),p_B4,p_B3,p_tagJ,p_CI);
			//选代号
			string p_Code=GetShortCode_FuJin(p_FuJinKind);
			//计算长度
			if (p_FuJinKind.Substring(0,1)=="0")
				L=p_L;
			else
				L=p_L+p_B1-this.Para_BHC;
			if (p_FuJinKind.Substring(2,1)=="0")
				L=L;
			else
				L=L+p_B4-this.Para_BHC;
			//代码完成
			p_Code=Project.clsPub.GetJCode(p_Code,L,LenWan1,LenWan3);
			return p_Code;
		}

		protected string GetCode(string p_FuJinKind, string p_OutDoc,int p_TagL,int p_B1,int p_B2,clsTagJ p_tagJ,clsCaleInfo p_CI)
		{	//Body:
			int L=0;
			int LenWan1=0,LenWan2=0,LenWan3=0;
			//选代号
			string p_Code=GetShortCode_FuJin(p_FuJinKind);
			// The tag length is used unchanged here, with nothing added for the ends.
			L=p_TagL;
			// Only a left bend gets a second leg; for a right bend LenWan3 stays 0 even though the
			// right end is the bent one.
			if (p_FuJinKind.Substring(0,1)=="1")
			{
				//左弯折
				LenWan1=GetVerLen_FuJin(p_OutDoc.Substring(0,1),p_B1,p_B2,p_tagJ,p_CI);
				LenWan3=GetVerLen_FuJin();
			}
			else
			{
				//右弯折
				LenWan1=GetVerLen_FuJin(p_OutDoc.Substring(2,1),p_B1,p_B2,p_tagJ,p_CI);
			}
			p_Code=Project.clsPub.GetJCode(p_Code,L,LenWan1,LenWan3);
			return p_Code;
		}
		protected string GetShortCode_FuJin(string p_FuJinKind)
		{
			string p_Output=""; 
			if (p_FuJinKind=="0-0")	
			{
				p_Output="000";
			}
			else if (p_FuJinKind=="1-0")	
			{
				p_Output="265";
			}
			else if (p_FuJinKind=="0-1")	
			{
				p_Output="264";
			}
			else if (p_FuJinKind=="1-1")	
			{
				p_Output="210";
			}
			// Any kind other than the four listed returns an empty code.
			return p_Output;
		}
		/// <summary>
		/// The diameter expression is always evaluated, even when its result LenOut is not used.
		/// </summary>
		protected int GetVerLen_FuJin(string p_OutDoc,int p_B1,int p_B2, clsTagJ p_tagJ,clsCaleInfo p_CI)
		{	
			ArrayList ArrWffsPara = new ArrayList();
			Para.clsBasePara BasePara = new Para.clsBasePara();
			BasePara.Name="d";	BasePara.Value=p_tagJ.Dia.ToString();	ArrWffsPara.Add(BasePara);
            string p_Wffs = this.Para_MinVerLen_FuJin;
			int LenOut=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(ArrWffsPara,p_Wffs)));
			//读取最小长度
			int p_LenWan=0;
			// The leg is anchored only when the outside method is "锚固" and this end's flag is "1".
			// It is then the larger of MaoLen-(p_B1+p_B2-Para_BHC) and LenOut; a tie goes to
			// LenOut. For example, with MaoLen=600, p_B1=200, p_B2=150, Para_BHC=15 and
			// LenOut=150, 600-335=265 is chosen.
			if (this.Para_CaleKind_FuJin_OutSide=="锚固" && p_OutDoc=="1")
			{
				int p_MinVerLen=0;
				//锚固
				if (p_CI.MaoLen-(p_B1+p_B2-this.Para_BHC)>LenOut)
				{
					p_MinVerLen=p_CI.MaoLen-(p_B1+p_B2-this.Para_BHC);
				}
				else
				{
					p_MinVerLen=LenOut;
				}
				p_LenWan=p_MinVerLen;
			}
			else
			{
				//做法4
				if (this.Para_CaleKind_FuJin_WZ=="板厚-保护层")
				{
					p_LenWan=this.Para_BH-this.Para_BHC;
				}
				else
				{
					p_LenWan=this.Para_BH-2*this.Para_BHC;
				}
			}
			return p_LenWan;
		}
		/// <summary>
		/// Gives the same thickness-based length as the non-anchored branch above, without needing
		/// a tag or calculation info.
		/// </summary>
		protected int GetVerLen_FuJin()
		{
			//读取最小长度
			int p_LenWan=0;
			//做法4
			if (this.Para_CaleKind_FuJin_WZ=="板厚-保护层")
			{
				p_LenWan=this.Para_BH-this.Para_BHC;
			}
			else
			{
				p_LenWan=this.Para_BH-2*this.Para_BHC;
			}
			return p_LenWan;
		}
		#endregion 内部方法

	}
}
