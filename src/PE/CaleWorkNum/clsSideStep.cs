/*
 * Writes the concrete volume and formwork of a base with stepped projections as expression strings
 * in metres. The base A by B is in millimetres. Step_Left, Step_Right and Step_Blow give per-step
 * projection widths, and Step_Height gives the step heights. Each is either "w*n" (n copies of w)
 * or a '/'-separated list. Both methods parse the four strings the same way into lists, then walk
 * the steps, growing length with left and right widths and width with the lower width. GetWffs_V
 * sums layer volumes and subtracts a core block; GetWffs_MC returns either the side faces or the
 * top face less the core.
 */
using System;
using System.Collections;
using Project;

namespace PE.CaleWorkNum
{
	/// <summary>
	/// 截面尺寸
	/// </summary>
	public class clsSideStep
	{
		#region 公共字段

		public int A=0;						// 底面长度
		public int B=0;						// 底面宽度
		public string Step_Left="";			// 左挑口
		public string Step_Right="";		// 右挑口
		public string Step_Blow="";			// 下挑口
		public string Step_Height="";		// 挑口高度
		public string T_V="";				// 体积调整量
		public string T_MC="";				// 模板调整量



		#endregion

	

		#region 构造函数
		public clsSideStep()
		{
		}

		#endregion
	
	
		#region 公共方法

		/// <summary>
		/// 得到体积量计算式
		/// </summary>
		/// <returns></returns>
		public string GetWffs_V()
		{

            // Wid, Wid1 and Wid2 hold left, right and lower widths per step; Hei holds heights,
            // with Hei[0] belonging to the base layer.
            ArrayList Wid =new ArrayList ();
            ArrayList Wid1  =new ArrayList ();
            ArrayList Wid2 =new ArrayList ();
			ArrayList Hei =new ArrayList ();
            double a=0;
            double b=0;
            double c=0;
		
			double V_A=((double)A)/1000;
			double V_B=((double)B)/1000;
			string wown="";

			// The "w*n" form is only taken when '*' comes after the first character; otherwise the
			// string is split on '/', and an empty string gives one empty entry.
			if(Step_Left.IndexOf("*")> 0)//挑口宽有格式
			{
                string [] Step_Lefts=Step_Left.Split('*');
                // a is borrowed as scratch for the parsed width here; it is reset to A before the
                // step loop, so that reset must stay after all parsing.
                a=clsPub.ToInt(Step_Lefts[0]);
                int Ja=clsPub.ToInt(Step_Lefts[1]);
				for(int i=0 ;i<Ja;i++)
				{
					Wid.Add(a.ToString ());
				}
			}
			else
			{
                string [] Step_Lefts=Step_Left.Split('/');
				for(int i=0 ;i<Step_Lefts.Length;i++)
				{
					Wid.Add(Step_Lefts[i]);
				}

			}
			
			if(Step_Right.IndexOf("*")> 0)//挑口宽有格式
			{
                string [] Step_Lefts=Step_Right.Split('*');
                a=clsPub.ToInt(Step_Lefts[0]);
                int Ja=clsPub.ToInt(Step_Lefts[1]);
				for(int i=0 ;i<Ja;i++)
				{
					Wid1.Add(a.ToString ());
				}
			}
			else
			{
                string [] Step_Lefts=Step_Right.Split('/');
				for(int i=0 ;i<Step_Lefts.Length;i++)
				{
					Wid1.Add(Step_Lefts[i]);
				}

			}
			if(Step_Blow.IndexOf("*")> 0)//挑口宽有格式
			{
                string [] Step_Lefts=Step_Blow.Split('*');
                a=clsPub.ToInt(Step_Lefts[0]);
                int Ja=clsPub.ToInt(Step_Lefts[1]);
				for(int i=0 ;i<Ja;i++)
				{
					Wid2.Add(a.ToString ());
				}
			}
			else
			{
                string [] Step_Lefts=Step_Blow.Split('/');
				for(int i=0 ;i<Step_Lefts.Length;i++)
				{
					Wid2.Add(Step_Lefts[i]);
				}

			}

			if(Step_Height.IndexOf("*")> 0)//挑口宽有格式
			{
                string [] Step_Lefts=Step_Height.Split('*');
                b=clsPub.ToInt(Step_Lefts[0]);
                int Ja=clsPub.ToInt(Step_Lefts[1]);
				for(int i=0 ;i<Ja;i++)
				{
					Hei.Add(b.ToString ());
				}
			}
			else
			{
                string [] Step_Lefts=Step_Height.Split('/');
				for(int i=0 ;i<Step_Lefts.Length;i++)
				{
					Hei.Add(Step_Lefts[i]);
				}

			}

            // Ji is the largest step count among the three width lists; heights are not counted,
            // so a missing height makes that step 0 high.
            int Ji = clsPub.Max(Wid.Count, Wid1.Count, Wid2.Count);//找到最多挑口级数

            // 输出
            wown = V_A + "*" + V_B + "*" + (clsPub.ToInt(Step_Height) / 1000.0);
            a = A;      // 每挑一步A改变
            b = B;      // 每挑一步B改变
            // c starts at the base layer height, taken by clsPub.ToInt of the whole Step_Height
            // string, and gathers every step height for the deduction.
            c = (clsPub.ToInt(Step_Height) / 1000.0);
            for (int h = 0; h < Ji; h++)
            {
                // Left and right widths both lengthen a; values that are not positive are ignored.
                if (h < Wid.Count)	// 1
                {
                    int Hh = clsPub.ToInt(Wid[h]);
                    if (Hh > 0)
                    {
                        a =a+ Hh;
                    }
                }
                if (h < Wid1.Count)	// 2
                {
                    int Hh = clsPub.ToInt(Wid1[h]);
                    if (Hh > 0)
                    {
                        a =a+ Hh;
                    }
                }
                // Lower widths widen b only.
                if (h < Wid2.Count)	// 3
                {
                    int Hh = clsPub.ToInt(Wid2[h]);
                    if (Hh > 0)
                    {
                        b =b+ Hh;
                    }
                }
                double h_c = 0;
                
                // Step h uses height Hei[h+1], since Hei[0] is the base layer.
                if (h + 1 < Hei.Count)	// 4
                {
                    h_c = clsPub.ToInt(Hei[h + 1]) / 1000.0;
                }
                // 累计总高度
                c = c + h_c;
                // 每挑一步高度改变
                V_A = a / 1000.0;
                V_B = b / 1000.0;

                // Each step adds its cumulative plan size times its own height. With A 1000, B
                // 800, left and right 100, lower 50 and height 300, the base gives "1*0.8*0.3".
                // Step 0 gives "+1.2*0.85*0" since Hei has one entry. The deduction below then
                // adds "-0.8*0.75*0.3".
                wown = wown + "+" + V_A + "*" + V_B + "*" + h_c;

            }
            // Signs are stripped, so a negative single-value projection still reduces the core;
            // with list forms the whole string goes to clsPub.ToInt.
            int A1=clsPub.ToInt(Step_Left);
            int A2=clsPub.ToInt(Step_Right);
            int A3=clsPub.ToInt(Step_Blow);
            if (A1 < 0) A1 = A1 * (-1);
            if (A2 < 0) A2 = A2 * (-1);
            if (A3 < 0) A3 = A3 * (-1);
            V_A = (A - A1 - A2) / 1000.0;
            V_B = (B - A3) / 1000.0;
            // The core block, A less both side projections by B less the lower one, over the total
            // height c, is subtracted.
            wown = wown + "-" + V_A + "*" + V_B + "*" + c;	  //	 扣除挑口以外部分

            if (T_V != "")			// 调整量
            {
                // An adjustment starting with an operator is appended directly, otherwise with a
                // '+'.
                if (clsCaleWorkNum.IsOperator(T_V.Substring(0, 1)))
                {
                    wown = wown + T_V;
                }
                else
                {
                    wown = wown + "+" + T_V;
                }
            }

			return wown;
			
		}
        /// <summary>
        /// 获取模板量计算式
        /// </summary>
        /// <param name="p_Kind"></param>
        /// <returns></returns>
		public string GetWffs_MC(string p_Kind )
		{
            ArrayList Wid = new ArrayList();
            ArrayList Wid1 = new ArrayList();
            ArrayList Wid2 = new ArrayList();
            ArrayList Hei = new ArrayList();
            double a = 0;
            double b = 0;
            double c = 0;

            double V_A = ((double)A) / 1000;
            double V_B = ((double)B) / 1000;
            double V_C = 0;
            string wown = "";

            if (Step_Left.IndexOf("*") > 0)//挑口宽有格式
            {
                string[] Step_Lefts = Step_Left.Split('*');
                a = clsPub.ToInt(Step_Lefts[0]);
                int Ja = clsPub.ToInt(Step_Lefts[1]);
                for (int i = 0; i < Ja; i++)
                {
                    Wid.Add(a.ToString());
                }
            }
            else
            {
                string[] Step_Lefts = Step_Left.Split('/');
                for (int i = 0; i < Step_Lefts.Length; i++)
                {
                    Wid.Add(Step_Lefts[i]);
                }

            }

            if (Step_Right.IndexOf("*") > 0)//挑口宽有格式
            {
                string[] Step_Lefts = Step_Right.Split('*');
                a = clsPub.ToInt(Step_Lefts[0]);
                int Ja = clsPub.ToInt(Step_Lefts[1]);
                for (int i = 0; i < Ja; i++)
                {
                    Wid1.Add(a.ToString());
                }
            }
            else
            {
                string[] Step_Lefts = Step_Right.Split('/');
                for (int i = 0; i < Step_Lefts.Length; i++)
                {
                    Wid1.Add(Step_Lefts[i]);
                }

            }
            if (Step_Blow.IndexOf("*") > 0)//挑口宽有格式
            {
                string[] Step_Lefts = Step_Blow.Split('*');
                a = clsPub.ToInt(Step_Lefts[0]);
                int Ja = clsPub.ToInt(Step_Lefts[1]);
                for (int i = 0; i < Ja; i++)
                {
                    Wid2.Add(a.ToString());
                }
            }
            else
            {
                string[] Step_Lefts = Step_Blow.Split('/');
                for (int i = 0; i < Step_Lefts.Length; i++)
                {
                    Wid2.Add(Step_Lefts[i]);
                }

            }

            if (Step_Height.IndexOf("*") > 0)//挑口宽有格式
            {
                string[] Step_Lefts = Step_Height.Split('*');
                b = clsPub.ToInt(Step_Lefts[0]);
                int Ja = clsPub.ToInt(Step_Lefts[1]);
                for (int i = 0; i < Ja; i++)
                {
                    Hei.Add(b.ToString());
                }
            }
            else
            {
                string[] Step_Lefts = Step_Height.Split('/');
                for (int i = 0; i < Step_Lefts.Length; i++)
                {
                    Hei.Add(Step_Lefts[i]);
                }

            }

            int Ji = clsPub.Max(Wid.Count, Wid1.Count, Wid2.Count);//找到最多挑口级数

            // 输出
            double C_Step_Height = (clsPub.ToInt(Step_Height) / 1000.0);
            //第一级的模板量

            // 输出
            if (Step_Left != "")
            {
                // Formwork per level is height times the exposed edge total: B for each of left
                // and right when given, and A for lower.
                V_C = V_C + V_B;
            }
            if (Step_Right != "")
            {
                V_C = V_C + V_B;
            }
            if (Step_Blow != "")
            {
                V_C = V_C + V_A;
            }
            // The base level uses the original A and B with the height parsed from the whole
            // Step_Height string.
            wown = C_Step_Height + "*" + V_C;
            a = A;      // 每挑一步A改变
            b = B;      // 每挑一步B改变
            for (int h = 0; h < Ji; h++)
            {
                if (h < Wid.Count)	// 1
                {
                    int Hh = clsPub.ToInt(Wid[h]);
                    if (Hh > 0)
                    {
                        a =a+ Hh;
                    }
                }
                if (h < Wid1.Count)	// 2
                {
                    int Hh = clsPub.ToInt(Wid1[h]);
                    if (Hh > 0)
                    {
                        a =a+ Hh;
                    }
                }
                if (h < Wid2.Count)	// 3
                {
                    int Hh = clsPub.ToInt(Wid2[h]);
                    if (Hh > 0)
                    {
                        b =b+ Hh;
                    }
                }
                // c here is only this step's height, Hei[h+1] or 0, not a running total.
                c = 0;
                
                if (h + 1 < Hei.Count)	// 4
                {
                    c = clsPub.ToInt(Hei[h + 1]) / 1000.0;
                }

                // 每挑一步高度改变
                V_A = a / 1000.0;
                V_B = b / 1000.0;

                V_C = 0;
                if (Step_Left != "")
                {
                    V_C = V_C + V_B;
                }
                if (Step_Right != "")
                {
                    V_C = V_C + V_B;
                }
                if (Step_Blow != "")
                {
                    V_C = V_C + V_A;
                }
                // With A 1000, B 800, left and right 100, lower 50 and one height 300: the base is
                // "0.3*2.6" (0.8+0.8+1) and step 0 adds "+0*2.9" (0.85+0.85+1.2).
                wown = wown + "+" + c + "*" + V_C;

            }
            // 最后一级的底面
            string V_Wffs = V_A + "*" + V_B;
            string wffs_Return = "";

            // "Side" returns the side sum; any other p_Kind returns the top face less the core
            // A-|left|-|right| by B-|lower|, with T_MC applied only in that case.
            if (p_Kind == "Side")
            {
                wffs_Return = wown;
            }
            else
            {
                wffs_Return = V_Wffs;

                V_A = A / 1000.0;
                V_B = B / 1000.0;

                int A1=clsPub.ToInt(Step_Left);
                int A2=clsPub.ToInt(Step_Right);
                int A3=clsPub.ToInt(Step_Blow);
                if (A1 < 0) A1 = A1 * (-1);
                if (A2 < 0) A2 = A2 * (-1);
                if (A3 < 0) A3 = A3 * (-1);
                V_A = (A - A1 - A2) / 1000.0;
                V_B = (B - A3) / 1000.0;
                wffs_Return = wffs_Return + "-" + V_A + "*" + V_B;

                if (T_MC != "")
                {
                    if (clsCaleWorkNum.IsOperator(T_MC.Substring(0, 1)))
                    {
                        wffs_Return = wffs_Return + T_MC;
                    }
                    else
                    {
                        wffs_Return = wffs_Return + "+" + T_MC;
                    }
                }
            }
            return wffs_Return;
		}
		#endregion

	
	
	}
}
