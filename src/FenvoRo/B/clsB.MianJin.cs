/*
 * Builds bar records for slab parts and appends them to the given package's collection. Each
 * public method creates one record per entry of the parsed tag string, fills diameter, grade and
 * join data from GetCaleInfo, and then sets a count and a shape code. The three methods that take
 * p_Lf split it into a spacing part and an optional count adjustment before counting. The
 * overloads for slabs on the wall's outer face call GetMaoLenInL to size the end bends, using part
 * parameters and the cover m_BHC.
 */
using System;
using System.Windows.Forms;
using PE;
using PE.Format;
using PE.GJ;
using PE.Parts;
using PE.Para;
using PE.Work;
using App;
using Project;

namespace FenvoRo.B
{
	/// <summary>
	/// 钢筋类
	/// </summary>
	public partial class clsB
	{
		#region 方法
		/// <summary>
		/// 添加单根钢筋(1.板在墙内边面内，直锚，只有一种计算模式【按图形计算】) 21
		/// </summary>
		public void AddSingleJ_MianJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
			int p_num, string p_tagStr, int p_L, string p_Lf, int p_H1, int p_H2)
		{ 
			string num = p_Lf;
			// p_Lf is either a bare spacing value or "spacing|adjustment". For "1200|2" num
			// becomes "1200" and NumCalcNum "+2", while "1200|-1" keeps "-1". With no '|', or more
			// than one, the whole string stays as num and there is no adjustment. The empty check
			// guards the Substring call.
			string[] lfNum = num.Split('|'); //p_Lf 被分割成两个部分存储为lfNum[0]和lfNum[1]
			string NumCalcNum = "";
			if (lfNum.Length == 2)
			{ 
				num = lfNum[0];
				if (lfNum[1] != "")
				{ 
					if (lfNum[1].Substring(0,1)=="+"||lfNum[1].Substring(0,1)=="-")
						NumCalcNum = lfNum[1];
					else
						NumCalcNum = "+" + lfNum[1];
				}
			}
            int A = 0;
			int B = 0;
			int C = 0;

			PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
			for (int k = 0; k < tag.TagJList.Count; k++)
			{
				PE.GJ.clsSingleJ tmpJ = new PE.GJ.clsSingleJ(tag.TagJList[k]);
                PE.Format.clsCaleInfo tmpInfo = this.GetCaleInfo(tag.TagJList[k]);	//计算信息
                tmpJ.Rate = tag.TagJList[k].Rate;
				tmpJ.Dia = tag.TagJList[k].Dia;
				tmpJ.DaJKind = tmpInfo.JoinKind;
				tmpJ.DaJLen = tmpInfo.JoinWffs;
				tmpJ.Name = p_JName;
				tmpJ.Wffs = p_L.ToString() + "+" + p_H1.ToString() + "-2*" + m_BHC.ToString()
					+ "+" + p_H2.ToString() + "-2*" + m_BHC.ToString();
				// The three legs are the span and the two thicknesses less cover on both faces.
				// With p_L=3000, p_H1=120, p_H2=150 and m_BHC=15, this gives A=3000, B=90, C=120,
				// Len=3210 and code "210|A=3000,B=90,C=120". Wffs carries the same sum as an
				// unevaluated text expression.
				A = p_L;
				B = p_H1 - 2 * m_BHC;
				C = p_H2 - 2 * m_BHC;
				tmpJ.Len = A+B+C;
				tmpJ.Code = "210|A=" + A.ToString() + ",B=" + B.ToString() + ",C=" + C.ToString();

				// A positive tag count is a fixed count per piece, multiplied by p_num. Otherwise
				// the count comes from the spacing expression plus the adjustment. When p_num
				// isn't 1, that text is wrapped in parentheses, so for example "(X+2)*3"
				// multiplies the adjustment too.
				if (tag.TagJList[k].Num > 0)
					tmpJ.Num = p_num * tag.TagJList[k].Num;
				else
				{
					tmpJ.NumWffs = Project.clsPub.GetNumWffs(this.NumCalcKind, num, tag.TagJList[k].JMSpace) + NumCalcNum;
					if (p_num != 1)
						tmpJ.NumWffs = "(" + tmpJ.NumWffs + ")*" + p_num.ToString();
					tmpJ.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(tmpJ.NumWffs));
				}
				// Records are appended in tag order, each one tagged with this object's m_JClass.
				tmpJ.Class = this.m_JClass;
				p_JPackage.JCollection.Add(tmpJ);
			}
        }

		/// <summary>
		/// 添加单根钢筋(2.板在墙内边面内，180弯，只有一种计算模式【按图形计算】) 26
		/// </summary>
		public void AddSingleJ_HalfMianJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
			int p_num, string p_tagStr, int p_L, string p_Lf)
		{ 
			string num = p_Lf;
			string[] lfNum = num.Split('|');
			string NumCalcNum = "";
			if (lfNum.Length == 2)
			{ 
				num = lfNum[0];
				if (lfNum[1] != "")
				{ 
					if (lfNum[1].Substring(0,1)=="+"||lfNum[1].Substring(0,1)=="-")
						NumCalcNum = lfNum[1];
					else
						NumCalcNum = "+" + lfNum[1];
				}
			}

            int A = 0;
			PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
			for (int k = 0; k < tag.TagJList.Count; k++)
			{
				PE.GJ.clsSingleJ tmpJ = new PE.GJ.clsSingleJ(tag.TagJList[k]);
                PE.Format.clsCaleInfo tmpInfo = this.GetCaleInfo(tag.TagJList[k]);	//计算信息
                tmpJ.Rate = tag.TagJList[k].Rate;
				tmpJ.Dia = tag.TagJList[k].Dia;
				tmpJ.DaJKind = tmpInfo.JoinKind;
				tmpJ.DaJLen = tmpInfo.JoinWffs;
				tmpJ.Name = p_JName;

				if (tag.TagJList[k].Num > 0)
				{
					tmpJ.Num = p_num * tag.TagJList[k].Num;
				}
				else
				{
					tmpJ.NumWffs = Project.clsPub.GetNumWffs(this.NumCalcKind, num, tag.TagJList[k].JMSpace) + NumCalcNum;
					if (p_num != 1)
					{ 
						tmpJ.NumWffs = "(" + tmpJ.NumWffs + ")*" + p_num.ToString();
					}
					tmpJ.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(tmpJ.NumWffs));
				}
				// This shape is described by its code alone, "266" with A set to the span, and the
				// method sets no Len or Wffs.
				A = p_L;
				tmpJ.Code = "266" + "|A=" + A.ToString();
				
				tmpJ.Class = this.m_JClass;
				p_JPackage.JCollection.Add(tmpJ);
			}
        }

		/// <summary>
		/// 添加单根钢筋(3.板在墙外边面部分范围内)    
		/// </summary>
		public void AddSingleJ_HalfMianJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
			int p_num, string p_tagStr, int p_L, string p_Lf, int p_A1, int p_A2, int p_H, string p_docCaleKind)
		{
			string num = p_Lf;
			string[] lfNum = num.Split('|');
			string NumCalcNum = "";
			if (lfNum.Length == 2)
			{ 
				num = lfNum[0];
				if (lfNum[1] != "")
				{ 
					if (lfNum[1].Substring(0,1)=="+"||lfNum[1].Substring(0,1)=="-")
						NumCalcNum = lfNum[1];
					else
						NumCalcNum = "+" + lfNum[1];
				}
			}

            int A = 0;
			int Len = 0;
			PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
			for (int k = 0; k < tag.TagJList.Count; k++)
			{
				PE.GJ.clsSingleJ tmpJ = new PE.GJ.clsSingleJ(tag.TagJList[k]);
				PE.Format.clsCaleInfo tmpInfo = this.GetCaleInfo(tag.TagJList[k]);	//计算信息
				tmpJ.Rate = tag.TagJList[k].Rate;
				tmpJ.Dia = tag.TagJList[k].Dia;
				tmpJ.DaJKind = tmpInfo.JoinKind;
				tmpJ.DaJLen = tmpInfo.JoinWffs;
				tmpJ.Name = p_JName;

				if (tag.TagJList[k].Num > 0)
				{
					tmpJ.Num = p_num * tag.TagJList[k].Num;
				}
				else
				{
					tmpJ.NumWffs = Project.clsPub.GetNumWffs(this.NumCalcKind, num, tag.TagJList[k].JMSpace) + NumCalcNum;
					if (p_num != 1)
					{ 
						tmpJ.NumWffs = "(" + tmpJ.NumWffs + ")*" + p_num.ToString();
					}
					tmpJ.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(tmpJ.NumWffs));
				}
				// The straight part runs the span plus the first range less one cover. For
				// example, 2000+200-15 gives 2185.
				A = p_L + p_A1 - m_BHC;
				Len = this.GetMaoLenInL(tag.TagJList[k], p_A1 + p_A2, p_H, p_docCaleKind);
				// A zero bend length from GetMaoLenInL picks a straight-bar code based on the
				// grade. Any other length gives shape "264" with the bend.
				if (Len == 0)
				{
					tmpJ.Code = Project.clsCaleJ.GetJCode_Orth(tmpJ.Rate, A);
				}
				else
				{
					tmpJ.Code = Project.clsPub.GetJCode("264", A, Len);
				}
				tmpJ.Class = this.m_JClass;
				p_JPackage.JCollection.Add(tmpJ);
			}
		}

		/// <summary>
		/// 添加单根钢筋(4.板在墙外边面全范围)
		/// </summary>
		public void AddSingleJ_HalfMianJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
			int p_num, string p_tagStr, int p_L, string p_Lf,
            int p_A1, int p_A2, int p_A3, int p_A4,
            int p_H, string p_docCaleKind)
		{
			string num = p_Lf;
			string[] lfNum = num.Split('|');
			string NumCalcNum = "";
			if (lfNum.Length == 2)
			{ 
				num = lfNum[0];
				if (lfNum[1] != "")
				{ 
					if (lfNum[1].Substring(0,1)=="+"||lfNum[1].Substring(0,1)=="-")
						NumCalcNum = lfNum[1];
					else
						NumCalcNum = "+" + lfNum[1];
				}
			}

            int A = 0;
			int Len_1 = 0, Len_2 = 0;

			PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
			for (int k = 0; k < tag.TagJList.Count; k++)
			{
				PE.GJ.clsSingleJ tmpJ = new PE.GJ.clsSingleJ(tag.TagJList[k]);
                PE.Format.clsCaleInfo tmpInfo = this.GetCaleInfo(tag.TagJList[k]);	//计算信息
                tmpJ.Rate = tag.TagJList[k].Rate;
				tmpJ.Dia = tag.TagJList[k].Dia;
				tmpJ.DaJKind = tmpInfo.JoinKind;
				tmpJ.DaJLen = tmpInfo.JoinWffs;
				tmpJ.Name = p_JName;

				if (tag.TagJList[k].Num > 0)
					tmpJ.Num = p_num * tag.TagJList[k].Num;
				else
				{					
					tmpJ.NumWffs = Project.clsPub.GetNumWffs(this.NumCalcKind, num, tag.TagJList[k].JMSpace) + NumCalcNum;
					if (p_num != 1)
					{
						tmpJ.NumWffs = "(" + tmpJ.NumWffs + ")*" + p_num.ToString();
					}
					tmpJ.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(tmpJ.NumWffs));
				}

				// Both outer ranges are added to the span, less cover at each end.
				A = p_L + p_A1 + p_A4 - 2 * m_BHC;
				string kindStr_1 = "", kindStr_2 = "";
				// "OneMao" asks for anchoring only at the first end, and "TwoMao" asks for it at
				// both. Any other value leaves both kinds empty, so each end falls to the "锚固" or
				// vertical-length rules in GetMaoLenInL.
				if (p_docCaleKind == "OneMao")
				{
					kindStr_1 = "Mao";
					kindStr_2 = "";
				}
				else if (p_docCaleKind == "TwoMao")
				{
					kindStr_1 = "Mao";
					kindStr_2 = "Mao";
				}
				Len_1 = this.GetMaoLenInL(tag.TagJList[k], p_A1 + p_A2, p_H, kindStr_1);
				Len_2 = this.GetMaoLenInL(tag.TagJList[k], p_A3 + p_A4, p_H, kindStr_2);
				// The bar stays straight only when neither end gets a bend. Otherwise shape "210"
				// takes both lengths, and either one may be zero.
				if (Len_1 == 0 && Len_2 == 0)
				{
					tmpJ.Code = Project.clsCaleJ.GetJCode_Orth(tmpJ.Rate, A);
				}
				else
				{
					tmpJ.Code = Project.clsPub.GetJCode("210", A, Len_1, Len_2);
				}
				tmpJ.Class = this.m_JClass;
				p_JPackage.JCollection.Add(tmpJ);
			}
		}

		/// <summary>
		/// 添加单根钢筋(5.板底在墙内边面内   附加筋，编码为‘001’或‘000’) 
		/// </summary>
		public void AddSingleJ_OtherJ(PE.GJ.clsJPackage p_JPackage, int p_num, string p_tagStr)
		{
			PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
			for (int k = 0; k < tag.TagJList.Count; k++)
			{
				PE.GJ.clsSingleJ tmpJ = new PE.GJ.clsSingleJ(tag.TagJList[k]);
				PE.Format.clsCaleInfo tmpInfo = this.GetCaleInfo(tag.TagJList[k]);	
					//计算信息
				tmpJ.Rate = tag.TagJList[k].Rate;
				tmpJ.Dia = tag.TagJList[k].Dia;
				tmpJ.DaJKind = tmpInfo.JoinKind;
				tmpJ.DaJLen = tmpInfo.JoinWffs;
				tmpJ.Len = tag.TagJList[k].Len;
				tmpJ.Wffs = tmpJ.Len.ToString();
				// These bars use the tag's own length and count, with no spacing path, so a tag
				// count of zero gives zero bars.
				tmpJ.Name = "辅助筋";
				tmpJ.Num = p_num * tag.TagJList[k].Num;
				// The code is "001" when GetJRate returns 1 for the grade, and "000" for any other
				// result.
				if (App.clsFunction.GetJRate(tmpJ.Rate) == 1)
					tmpJ.Code = "001" + "|A=" + tmpJ.Len.ToString();
				else
					tmpJ.Code = "000" + "|A=" + tmpJ.Len.ToString();
				tmpJ.Class = this.m_JClass;
				p_JPackage.JCollection.Add(tmpJ);
			}
		}

		/// <summary>
		/// 求出锚固段长度，并除去锚固弯折长度
		/// </summary>
		private int GetMaoLenInL(PE.GJ.clsTagJ p_tagJ, int p_LW, int p_BH, string p_docCaleKind)
		{
			// The only parameter is d, the bar diameter. It is substituted into the part's
			// "Mao_FuJin" expression, which is evaluated to give the minimum bend length
			// wffsLen_2.
			System.Collections.ArrayList nPara = new System.Collections.ArrayList();
			PE.Para.clsBasePara cPara_1 = new PE.Para.clsBasePara();
			cPara_1.Name = "d";
			cPara_1.Value = p_tagJ.Dia.ToString();
			nPara.Add(cPara_1);
			PE.Format.clsCaleInfo tmpInfo = this.GetCaleInfo(p_tagJ);	
				//计算信息
			int wffsLen_2 = Project.clsPub.ToInt(Project.clsPub.CalExpression
				(Project.clsPub.GetWffsBySwapPara(nPara, this.m_parts.GetParaValue("Mao_FuJin"))));

			int len = 0;
			// The "边板锚固" setting anchors only when the caller passed "Mao". With any other kind,
			// control falls to the final branch. "锚固" anchors whatever the kind.
			if (m_parts.GetParaValue("FuJMaoInLKind") == "边板锚固" && p_docCaleKind == "Mao")
			{
				// The bend covers whatever anchorage the straight run inside the wall (p_LW less
				// cover) doesn't supply, but it is never shorter than the minimum. With
				// MaoLen=600, p_LW=300 and m_BHC=15 the bend is 315, unless wffsLen_2 exceeds
				// that.
				if (tmpInfo.MaoLen - (p_LW - m_BHC) > wffsLen_2)
					len = tmpInfo.MaoLen - (p_LW - m_BHC);
				else
					len = wffsLen_2;
			}
			else if (m_parts.GetParaValue("FuJMaoInLKind") == "锚固")
			{
				if (tmpInfo.MaoLen - (p_LW - m_BHC) > wffsLen_2)
					len = tmpInfo.MaoLen - (p_LW - m_BHC);
				else
					len = wffsLen_2;
			}
			else
			{
				// Without anchoring, the "VerLen_FJ" setting decides the bend. "板厚-保护层" gives
				// thickness less one cover, "无弯折" gives 0, and any other value gives thickness
				// less two covers.
				string tmpStr = m_parts.GetParaValue("VerLen_FJ");
				if (tmpStr == "板厚-保护层") 
					len = p_BH - m_BHC;
				else if (tmpStr == "无弯折") 
					len = 0;
				else 
					len = p_BH - 2 * m_BHC;
			}
			return len;
		}

		/// <summary>
		/// 获得计算信息
		/// </summary>
		public PE.Format.clsCaleInfo GetCaleInfo(PE.GJ.clsTagJ p_tagJ)
		{ 
			// This combines the tag entry with the object's work, parts, bar kind, slab thickness
			// and the two coefficients. Every add method calls it once per tag entry, and
			// GetMaoLenInL calls it again to get MaoLen.
			return Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, p_tagJ, this.m_JKind, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
		}
		#endregion
	}
}
