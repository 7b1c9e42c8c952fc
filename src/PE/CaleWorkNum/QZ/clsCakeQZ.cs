/*
 * Builds the text of quantity expressions for a wall-type member. Concrete volume is an area
 * expression times a storey or clear height, and formwork area is a length expression times a
 * height. A stepped formwork expression covers tall members, and scaffolding expressions are
 * filled in from a parameter template. Callers set the public fields first, then call any GetWffs_
 * method; the methods only read the fields and keep no other state. Heights are held in
 * millimetres and written in metres, and each method wraps its result as "(...)*M_Num" when more
 * than one member is counted.
 */
using System;
using System.Collections;
using Project;
using PE.WorkNum;
using PE.Para;

namespace PE.CaleWorkNum.QZ
{
	/// <summary>
	/// clsCakeQZ 的摘要说明。
	/// </summary>
	public class clsCakeQZ
	{
		#region 构造
		public clsCakeQZ()
		{
		}
		#endregion

		#region 公共字段
		/// <summary>
		/// 扣周长表达式
		/// </summary>
		public string M_JM_Area="";
				
		/// <summary>
		/// 扣周长表达式 外增项
		/// </summary>
		public string M_JM_Area_Out="";
		
		/// <summary>
		/// 净周长表达式
		/// </summary>
		public string M_JM_Len="";

		/// <summary>
		/// 净周长（外增项）表达式
		/// </summary>
		public string M_JM_Len_JSJ="";

		/// <summary>
		/// 净周长（外增项）表达式 外增项
		/// </summary>
		public string M_JM_Len_JSJ_Out="";

		/// <summary>
		/// 砼体积（墙面勾缝）
		/// </summary>
		public string M_T_Concrete="";

		/// <summary>
		/// 模板量（墙面勾缝）
		/// </summary>
		public string M_T_Template="";

		/// <summary>
		/// 层高
		/// </summary>
		public int M_Hc=0;

		/// <summary>
		/// 立墙模板高度
		/// </summary>
		public int M_Hl=0;

		/// <summary>
		/// 墙面勾缝说明
		/// </summary>
		public string M_SM="";

		/// <summary>
		/// 构件个数
		/// </summary>
		public int	M_Num=0;
		#endregion

		#region 计算式
		/// <summary>
		/// 得到体积计算式
		/// </summary>
		/// <param name="p_caleKind">层高/净高</param>
		/// <returns></returns>
		public string GetWffs_V(string p_caleKind)
		{
			string m_wffs = "";
			// The area field is an expression string; it is evaluated through clsPub.CalExpression
			// and converted to a double, so the output carries a single number rather than the
			// original expression.
			double m_JM_Area= Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.M_JM_Area));
			
			// Any p_caleKind other than "层高" uses the clear height M_Hc - M_Hl; e.g. M_Hc 3000 and
			// M_Hl 500 give 2.5, so an area of 12.5 yields "12.5*2.5".
			double m_Hc = 0;
			// A zero area returns "" before the adjustment is considered, so M_T_Concrete alone
			// never produces output.
			if (m_JM_Area==0) return "";			
			// 层高
			if(p_caleKind =="层高") m_Hc = this.M_Hc / 1000.0;
			else
				m_Hc = (this.M_Hc - this.M_Hl) / 1000.0;

			// 面积的
			m_wffs = m_JM_Area + "*"	+  m_Hc;

			// 墙面勾缝调整量
			if (this.M_T_Concrete != "") 
			{
				// A leading operator is kept here; other adjustments get a '+' in front, like the
				// '+'/operator check used in GetWffs_M.
				if (Project.clsCaleWorkNum.IsOperator(this.M_T_Concrete.Substring(0, 1))) 
				{
					m_wffs = m_wffs +  this.M_T_Concrete;
				}
				else
				{
					m_wffs = m_wffs +  "+" + this.M_T_Concrete;
				}
			}
			if(this.M_Num > 1 && m_wffs != "")
			{
				// The count is applied after the adjustment, so the adjustment is multiplied too:
				// M_Num 2 turns "12.5*2.5+0.3" into "(12.5*2.5+0.3)*2".
				m_wffs = "(" + m_wffs + ")" +  "*" +  this.M_Num;
			}

			return m_wffs;
		}

		/// <summary>
		/// 得到体积计算式――外增项
		/// </summary>
		/// <param name="p_caleKind">层高/净高</param>
		/// <returns></returns>
		public string GetWffs_V_Out(string p_caleKind)
		{
			string m_wffs = "";
			// Works like GetWffs_V but reads M_JM_Area_Out and adds no concrete adjustment.
			double m_JM_Area= Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.M_JM_Area_Out));
			
			double m_Hc = 0;
			if (m_JM_Area==0) return "";			
			// 层高
			if(p_caleKind =="层高") m_Hc = this.M_Hc / 1000.0;
			else
				m_Hc = (this.M_Hc - this.M_Hl) / 1000.0;

			// 面积的
			m_wffs = m_JM_Area + "*"	+  m_Hc;

			if(this.M_Num > 1 && m_wffs != "")
			{
				m_wffs = "(" + m_wffs + ")" +  "*" +  this.M_Num;
			}

			return m_wffs;
		}

		/// <summary>
		/// 得到模板面积计算式
		/// </summary>
		/// <param name="p_caleKind">层高/净高</param>
		public string GetWffs_M(string p_caleKind)
		{
			double H_c=0;
			if(p_caleKind =="层高") H_c = this.M_Hc / 1000.0;
			else
				H_c = (this.M_Hc - this.M_Hl) / 1000.0;
			// Converts the kind into a height in metres the same way GetWffs_V does, then defers
			// to the numeric overload.
			return this.GetWffs_M(H_c);
		}

		/// <summary>
		/// 按模板高度得到模板面积计算式
		/// </summary>
		/// <param name="p_Hc"></param>
		/// <returns></returns>
		public string GetWffs_M(double p_Hc)
		{

			
			double m_JM_Len = Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.M_JM_Len));			
			
			// A zero evaluated perimeter returns "" at once, so the formwork adjustment is dropped
			// as well.
			if (m_JM_Len==0) return "";
			string m_wffs=m_JM_Len + "*"+ p_Hc;
			
			// 多层计算时存在,根据输入的信息得到调整量
			if (this.M_T_Template != "") 
			{				
				// Adjustments starting with an operator are appended as is; any other text is
				// added with a leading '+'.
				if(Project.clsCaleWorkNum.IsOperator(M_T_Template.Substring(0,1)))
					m_wffs  =m_wffs + M_T_Template;
				else
					m_wffs = m_wffs + "+" + M_T_Template;
			}		
			
			if(this.M_Num > 1 && m_wffs != "")
			{
				m_wffs = "(" + m_wffs + ")" +  "*" +  this.M_Num;
			}

			return m_wffs;
		}
		/// <summary>
		/// 得到高烟模面积的计算式
		/// </summary>
		/// <returns></returns>
		public string GetWffs_M_Surperhigh(string p_caleKind, string p_caleKind_MB)
		{
			string str_Wffs="";
			
            // p_caleKind is read as a number here: the base height Mb in metres up to which no
            // stepped term is produced; p_caleKind_MB chooses storey or clear height.
            double Mb = Project.clsPub.ToDouble(p_caleKind);
			double m_JM_Len = Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.M_JM_Len));
			double m_Hc=this.M_Hc /1000.0;
			double m_Hl=this.M_Hl /1000.0;
			if (m_JM_Len==0) return "";
			//层高
			if(p_caleKind_MB =="层高") 
			{
				// For storey height the deduction M_Hl is dropped, so the bands run to the full
				// M_Hc.
				m_Hl = 0;
			}			
			if(m_Hc > Mb)
			{
				// The height above Mb is cut into 3 m bands; the band count N comes from clsPub.JW
				// applied to the excess divided by 3.
				int N = Project.clsPub.JW((m_Hc-Mb)/3.00);
				//递增3米循环得到每段的模板高度
				for(int Num =1 ;Num <=N ;Num++)
				{
					string temp_str="";
					//大于或等于2段，流水次数不能超过2次
					if(Num <N)
					{
						double V_Hb = 3.00;
						//倒数第二段如果不够三米的显示剩余一米的处理:根据余留高度和3米的比较
						if (m_Hc - m_Hl < Mb + Num*3) 
						{
							// When the remaining clear height ends inside band Num, that band is
							// shortened to the remainder, rounded to 3 decimals.
							V_Hb = System.Math.Round (m_Hc - m_Hl - Mb - (Num - 1) * 3, 3);
						}
						if(V_Hb>0)
						{
							temp_str=m_JM_Len+"*"+V_Hb;
						}
					}
					else
					{
						// The last band takes whatever height is left; bands with no positive
						// height add no term.
						double V_Hb=System.Math.Round  (m_Hc -  (Num - 1) *3- Mb -m_Hl,3);
						if(V_Hb>0)
						{
							temp_str=m_JM_Len+"*"+V_Hb;
						}
					}
					//如果有形式，则相加
					if(Num >1&&temp_str!="")
					{
						// Band Num is multiplied by Num, e.g. Mb 3.6, M_Hc 9000, M_Hl 0 and N of 2
						// give "L*3+L*2.4*2" where L is the evaluated length.
						temp_str=temp_str+"*"+Num;//转换成字符串类型
					}
					
					if(temp_str!="")
					{
						if(str_Wffs =="") str_Wffs=temp_str;
						else str_Wffs=str_Wffs+"+"+temp_str;
					}
				}
			}

			//多稀释时存在,根据输入的信息得到调整量
			if (this.M_T_Template != "") 
			{	
				if(Project.clsCaleWorkNum.IsOperator(M_T_Template.Substring(0,1)))
					str_Wffs  =str_Wffs + M_T_Template;
				else
					str_Wffs = str_Wffs + "+" + M_T_Template;
			}
			// Count wrapping includes the adjustment; when M_Hc is not above Mb no band terms
			// exist and only the adjustment, if any, is written.
			if(this.M_Num > 1 && str_Wffs != "")
			{
				str_Wffs = "(" + str_Wffs + ")" +  "*" +  this.M_Num;
			}
			return str_Wffs;
		}


        /// <summary>
        /// 得到脚手架计算式
        /// </summary>
        /// <returns></returns>
		public string GetWffs_Staging(string p_caleKind)
		{
			string m_wffs = "";
			double m_JM_Len_JSJ = Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.M_JM_Len_JSJ));
			
			double m_Hc = this.M_Hc / 1000.0;
			double m_H0 = (this.M_Hc - this.M_Hl) /1000.0 ;
			if (m_JM_Len_JSJ==0) return "";
		
			// 得到外置式计算式
			ArrayList m_fwName=new ArrayList();
			// Lz (evaluated scaffold length), Hc (storey height) and H0 (clear height), all in
			// metres, are handed to clsPub.GetWffsBySwapPara together with p_caleKind, which
			// yields the expression.
			PE.Para.clsBasePara  m_fw=null;

			m_fw=new PE.Para.clsBasePara();
			m_fw.Name="Lz";
			m_fw.Value=m_JM_Len_JSJ.ToString();
			m_fwName.Add(m_fw);

			m_fw=new PE.Para.clsBasePara();
			m_fw.Name="Hc";
			m_fw.Value=m_Hc.ToString();
			m_fwName.Add(m_fw);

			m_fw=new PE.Para.clsBasePara();
			m_fw.Name="H0";
			m_fw.Value=m_H0.ToString();
			m_fwName.Add(m_fw);
	
			m_wffs=Project.clsPub.GetWffsBySwapPara(m_fwName,p_caleKind);

			if(this.M_Num > 1 && m_wffs != "")
			{
				m_wffs = "(" + m_wffs + ")" +  "*" +  this.M_Num;
			}
			return m_wffs;
		}

		/// <summary>
		/// Works like GetWffs_Staging but takes the length from M_JM_Len_JSJ_Out.
		/// </summary>
		public string GetWffs_Staging_Out(string p_caleKind)
		{
			string m_wffs = "";
			double m_JM_Len_JSJ = Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.M_JM_Len_JSJ_Out));
			
			double m_Hc = this.M_Hc / 1000.0;
			double m_H0 = (this.M_Hc - this.M_Hl) /1000.0 ;
			
			if (m_JM_Len_JSJ==0) return "";
		
			// 得到外置式计算式
			ArrayList m_fwName=new ArrayList();
			PE.Para.clsBasePara  m_fw=null;

			m_fw=new PE.Para.clsBasePara();
			m_fw.Name="Lz";
			m_fw.Value=m_JM_Len_JSJ.ToString();
			m_fwName.Add(m_fw);

			m_fw=new PE.Para.clsBasePara();
			m_fw.Name="Hc";
			m_fw.Value=m_Hc.ToString();
			m_fwName.Add(m_fw);

			m_fw=new PE.Para.clsBasePara();
			m_fw.Name="H0";
			m_fw.Value=m_H0.ToString();
			m_fwName.Add(m_fw);
	
			m_wffs=Project.clsPub.GetWffsBySwapPara(m_fwName,p_caleKind);

			if(this.M_Num > 1 && m_wffs != "")
			{
				m_wffs = "(" + m_wffs + ")" +  "*" +  this.M_Num;
			}
			return m_wffs;
		}

		#endregion
	}
}
