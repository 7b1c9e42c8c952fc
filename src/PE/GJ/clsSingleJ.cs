/*
 * A single rebar record that extends clsJ with length, formulas, splice data, a comma-separated
 * document list, weight, state and a composite ID. The constructors copy grade, count and diameter
 * from a clsTagJ, and one also copies splice length and kind from a clsCaleInfo. SetID builds the
 * ID, the SetID_With methods append suffixes to it, and GetShortID strips the marked segments back
 * out.
 */
using System;

namespace PE.GJ
{
	/// <summary>
	/// clsSingleJ 的摘要说明。
	/// </summary>
	public class clsSingleJ:clsJ
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public clsSingleJ()
		{
		}
		public clsSingleJ(clsTagJ p_tagJ,PE.Format.clsCaleInfo p_CI)
		{
			this.Rate=p_tagJ.Rate;
			this.Num=p_tagJ.Num;
			this.Dia=p_tagJ.Dia;
			this.DaJLen=p_CI.JoinWffs;
			this.DaJKind=p_CI.JoinKind;
			// Only a tag class of "T" sets TagClass to 1; every other value leaves it at 0.
			if(p_tagJ.TagClass=="T")
			{
				this.TagClass=1;
			}
		}
		public clsSingleJ(clsTagJ p_tagJ)
		{
			this.Rate=p_tagJ.Rate;
			this.Num=p_tagJ.Num;
			this.Dia=p_tagJ.Dia;
			if(p_tagJ.TagClass=="T")
			{
				this.TagClass=1;
			}
		}
		#region 字段
		double  	m_len=0;
		string	    m_wffs="";
	
		int			m_DaJCount=0;
		string		m_DaJLen="";
		string  	m_DaJKind="绑扎";
		string      m_Doc="";

		string      m_class="";
		double      m_weight=0;
		int         m_totalNum=0;
		int         m_state=0;

		string     m_DaJWffs="";

		string      m_ID="";
		string      m_NumWffs="";
		int         m_UserDaJCount=0;

		int m_TagClass=0;
		
		#endregion 字段

		#region 属性
	
		/// <summary>
		/// 钢筋长度（m）
		/// </summary>
		public double Len
		{
			get{return m_len;}
			set{m_len=value;}
		}

		/// <summary>
		/// 钢筋翻样公式
		/// </summary>
		public string Wffs
		{
			get{return m_wffs;}
			set{m_wffs=value;}
		}

		public int DaJCount
		{
			get{return m_DaJCount;}
			set{m_DaJCount=value;}
		}

		public string DaJLen
		{
			get{return m_DaJLen;}
			set{m_DaJLen=value;}
		}

		public string DaJKind
		{
			get{return m_DaJKind;}
			set{m_DaJKind=value;}
		}

		public int DocCount
		{
			get
			{
				// Counts the comma-separated entries: "" gives 0 and "a,b" gives 2. A trailing
				// comma counts as one more, empty entry.
				if(m_Doc=="")
					return 0;
				else
				{
					string[] list=m_Doc.Split((Char)44);//,符号
					return list.Length;
				}
			}
		}
		public string Doc
		{
			get{return m_Doc;}
			set{m_Doc=value;}
		}

		public string Class
		{
			get{return m_class;}
			set{m_class=value;}
		}

		public double Weight
		{
			get{return m_weight;}
			set{m_weight=value;}
		}

		public int State
		{
			get{return m_state;}
			set{m_state=value;}
		}

		public int TotalNum
		{
			get{return m_totalNum;}
			set{m_totalNum=value;}
		}
		public string DaJWffs
		{
			get{return m_DaJWffs;}
			set{m_DaJWffs=value;}
		}

		public string ID
		{
			get{return m_ID;}
			set{m_ID=value;}
		}

		public string NumWffs
		{
			get{return m_NumWffs;}
			set{m_NumWffs=value;}
		}
		
		public int UserDaJCount
		{
			get{return m_UserDaJCount;}
			set{m_UserDaJCount=value;}

		}

		public int TagClass
		{
			get{return this.m_TagClass;}
			set{this.m_TagClass=value;}
		}
		#endregion 
		

		#region 方法

		/// <summary>
		/// The parameter hides the DaJKind property, so the argument, not the property, is
		/// appended. Each call raises DocCount by one.
		/// </summary>
		public void AddDoc(string DaJKind)
		{
			if(m_Doc!="")
				m_Doc=m_Doc+","+DaJKind;
			else
				m_Doc=DaJKind;
		}

		public void SetID(string p_PartsClass,string p_JName,clsTagJ p_TagJ)
		{
			SetID(p_PartsClass,p_JName,p_TagJ,0);
		}
		public void SetID(string p_PartsClass,string p_JName,clsTagJ p_tagJ,int p_index)
		{
			// For class "L", name "Z1", tag index 2, loc 3 and index 0, the ID is "L-*Z1-@2@3-#0".
			ID=p_PartsClass+"-*"+p_JName+"-@"+p_tagJ.Index.ToString()+"@"+p_tagJ.Loc.ToString()+"-#"+p_index.ToString();
		}
		public void SetID_WithNewCode(int p_Code)
		{
			// Appends "-#code"; for example, 5 turns "...-#0" into "...-#0-#5".
			ID=ID+"-#"+p_Code.ToString();
		}
		public void SetID_WithPartsID(int p_ID)
		{
			ID=ID+"-!"+p_ID.ToString();
		}

		#region => GetShortID
		public string GetShortID()
		{
			string result="";

			// Splits on '-' and drops empty segments and those starting with '#', '@' or '!'. So
			// "L-*Z1-@2@3-#0-!5" becomes "L-*Z1".
			string[] list=ID.Split((Char)45);//'-'
			for(int i=0;i<list.Length;i++)
			{
				if(list[i].Length>0&&list[i].Substring(0,1)!="#"&&list[i].Substring(0,1)!="@"&&
					list[i].Substring(0,1)!="!")
				{
					if(result=="")
					{
						result=list[i];
					}
					else
					{
						result=result+"-"+list[i];
					}
				}
			}
			return result;
		}
		#endregion
	
		#region => Clone
		public clsSingleJ Clone()
		{
			clsSingleJ tagSingleJ=new clsSingleJ();

			tagSingleJ.Name=Name;
			tagSingleJ.Rate=Rate;
			tagSingleJ.Dia=Dia;
			tagSingleJ.Num=Num;
			tagSingleJ.Code=Code;

			tagSingleJ.DaJKind=DaJKind;
			tagSingleJ.DaJLen=DaJLen;
			tagSingleJ.DaJCount=DaJCount;
			tagSingleJ.State=State;
			tagSingleJ.Class=Class;
			tagSingleJ.Doc=Doc;
			tagSingleJ.Wffs=Wffs;
			tagSingleJ.Weight=Weight;

			tagSingleJ.TotalNum=TotalNum;
			tagSingleJ.ID=ID;
			tagSingleJ.NumWffs=NumWffs;


			tagSingleJ.Len=Len;
			tagSingleJ.TagClass=TagClass;

			return tagSingleJ;
		}
		#endregion

		#endregion


	
	}
}
