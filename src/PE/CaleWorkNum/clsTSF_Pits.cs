/*
 * Builds text formulas for the volume and bottom area of a dug pit. Its inputs are base size L1
 * and L2, extra lengths Add1 to Add4 added in pairs to L1 and L2, and factors K1 to K4 multiplied
 * by the sloped depth. Setting K or Add parses either four '/'-separated values or one expression
 * used for all four. Add1 to Add4 can also be set singly, while K1 to K4 are set only through K.
 * L2 of 0 makes GetWffs_V treat the pit as round, with L1 plus Add1 and Add3 as its diameter.
 */
namespace PE.CaleWorkNum
{
	/// <summary>
	/// 土石方计算
	/// </summary>
	public class clsTSF_Pits
	{
		public clsTSF_Pits()
		{

		}

		private double m_L1 = 0;
		private double m_L2 = 0;
		private double m_H = 0;
		private double m_H_DC = 0;
		private double m_K1 = 0;
		private double m_K2 = 0;
		private double m_K3 = 0;
		private double m_K4 = 0;
		private string m_K = "";
		private double m_Add1 = 0;
		private double m_Add2 = 0;
		private double m_Add3 = 0;
		private double m_Add4 = 0;
		private string m_Add = "";
		private double m_H_DC_Max = 0;

		public double L1
		{
			get{return m_L1;}
			set{m_L1 = value;}
		}

		public double L2
		{
			get{return m_L2;}
			set{m_L2 = value;}
		}

		public double H
		{
			get{return m_H;}
			set{m_H = value;}
		}

		public double H_DC
		{
			get{return m_H_DC;}
			set{m_H_DC = value;}
		}

		public double H_DC_Max
		{
			get{return m_H_DC_Max;}
			set{m_H_DC_Max = value;}
		}

		public string K
		{
			get{return m_K;}
			set
			{
				m_K = value;
				string[] l_strs = m_K.Split('/');
				if(l_strs.Length == 4)
				{
					m_K1 = Project.clsPub.ToDouble(l_strs[0]);
					m_K2 = Project.clsPub.ToDouble(l_strs[1]);
					m_K3 = Project.clsPub.ToDouble(l_strs[2]);
					m_K4 = Project.clsPub.ToDouble(l_strs[3]);
				}
				else
				{
					m_K1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(m_K));
					m_K2 = m_K1;
					m_K3 = m_K1;
					m_K4 = m_K1;
				}
			}
		}

		public string Add
		{
			get{return m_Add;}
			set
			{
				m_Add = value;
				string[] l_strs = m_Add.Split('/');
				if(l_strs.Length == 4)
				{
					m_Add1 = Project.clsPub.ToDouble(l_strs[0]);
					m_Add2 = Project.clsPub.ToDouble(l_strs[1]);
					m_Add3 = Project.clsPub.ToDouble(l_strs[2]);
					m_Add4 = Project.clsPub.ToDouble(l_strs[3]);
				}
				else
				{
					m_Add1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(m_Add));
					m_Add2 = m_Add1;
					m_Add3 = m_Add1;
					m_Add4 = m_Add1;
				}
			}
		}

		public double Add1
		{
			get{return m_Add1;}
			set{m_Add1 = value;}
		}

		public double Add2
		{
			get{return m_Add2;}
			set{m_Add2 = value;}
		}

		public double Add3
		{
			get{return m_Add3;}
			set{m_Add3 = value;}
		}

		public double Add4
		{
			get{return m_Add4;}
			set{m_Add4 = value;}
		}

		public string GetWffs_V()
		{
			string l_wffs = "";
			double l_H_DC = m_H_DC;
			// An H_DC at or above H_DC_Max is dropped, so with H_DC_Max left at 0 any non-negative
			// H_DC is ignored.
			if(l_H_DC >= H_DC_Max)
			{
				l_H_DC = 0;
			}
			if(m_L2 == 0)//圆形
			{
				double l_r_U = System.Math.Round((m_L1+m_Add1+m_Add3)/2, 2);
				// The lower radius grows by K1 and K3 over the sloped depth H - H_DC. K2 and K4 do
				// not affect a round pit.
				double l_r_D = System.Math.Round(((m_L1+m_Add1+m_Add3) + (m_H-l_H_DC)*m_K1+(m_H-l_H_DC)*m_K3)/2, 2);
				double l_r_o = l_r_U;

				// l_area is the square root of the product of the two circle areas, the mean term
				// of the frustum formula (A1+A2+sqrt(A1*A2))*h/3 built below.
				double l_area = System.Math.Round(System.Math.Sqrt(3.14*l_r_U*l_r_U*3.14*l_r_D*l_r_D), 2);
				double l_H = m_H-l_H_DC;
				if(l_H > 0)
				{
					// With all K zero the walls are vertical, so the volume is the top area times
					// the full H.
					if(m_K1 + m_K2 + m_K3 + m_K4 == 0)
					{
						l_wffs = "3.14*" + l_r_U.ToString() + "*" + l_r_U.ToString() + "*" + m_H.ToString();
					}
					else
					{
						string l_str_DC = "";
						// The H_DC depth is added as a straight-walled cylinder of the unsloped
						// radius.
						if(l_H_DC > 0)
						{
							l_str_DC = "3.14*" + l_r_o.ToString() + "*" + l_r_o.ToString() + "*" + l_H_DC.ToString();
						}
						string l_str_FQ = "(3.14*" + l_r_U.ToString() + "*" + l_r_U.ToString() + "+3.14*" + l_r_D.ToString() + "*" + l_r_D.ToString() + "+" 
							+ l_area.ToString() + ")*" + l_H.ToString() +"/3";
						if(l_str_DC != "")
							l_wffs = l_str_DC + "+" + l_str_FQ;
						else
							l_wffs = l_str_FQ;
					}
				}
				else if(l_H_DC > 0 && m_H > 0)
				{
					// When H_DC covers the whole depth, the pit is a straight cylinder of the full
					// depth H.
					l_wffs = "3.14*" + l_r_o.ToString() + "*" + l_r_o.ToString() + "*" + m_H.ToString();
				}
				else
				{
					l_wffs = "";
				}
			}
			else
			{
				double l_a = m_L1+m_Add1+m_Add3;
				double l_b = m_L2+m_Add2+m_Add4;
				// c and d are the sides widened by the slopes over H - H_DC. For example, L1 1, L2
				// 2, every Add 0.3, K 0.5, H 2 and no H_DC give a 1.6, b 2.6, c 3.6, d 4.6 and
				// area 8.3. The result is (1.6*2.6+3.6*4.6+8.3)*2/3.
				double l_c = m_L1+m_Add1+m_Add3 + (m_H-l_H_DC)*m_K1+(m_H-l_H_DC)*m_K3;
				double l_d = m_L2+m_Add2+m_Add4 + (m_H-l_H_DC)*m_K2+(m_H-l_H_DC)*m_K4;
				double l_a_o = l_a;
				double l_b_o = l_b;

				double l_area = System.Math.Round(System.Math.Sqrt(l_a*l_b*l_c*l_d), 2);
				double l_H = m_H-l_H_DC;
				if(l_H > 0)
				{
					if(m_K1 + m_K2 + m_K3 + m_K4 == 0)
					{
						l_wffs = l_a.ToString() + "*" + l_b.ToString() + "*" + m_H.ToString();
					}
					else
					{
						string l_str_DC = "";
						if(l_H_DC > 0)
						{
							l_str_DC = l_a_o.ToString() + "*" + l_b_o.ToString() + "*" + l_H_DC.ToString();
						}
						string l_str_FQ = "(" + l_a.ToString() + "*" + l_b.ToString() + "+" + l_c.ToString() + "*" + l_d.ToString() + "+" 
							+ l_area.ToString() + ")*" + l_H.ToString() +"/3";
						if(l_str_DC != "")
							l_wffs = l_str_DC + "+" + l_str_FQ;
						else
							l_wffs = l_str_FQ;
					}
				}
				else if(l_H_DC > 0 && m_H > 0)
				{
					l_wffs = l_a_o.ToString() + "*" + l_b_o.ToString() + "*" + m_H.ToString();
				}
				else
				{
					l_wffs = "";
				}
			}
			return l_wffs;
		}

		public string GetWffs_M()
		{
			string l_wffs = "";
			double l_a = m_L1+m_Add1+m_Add3;
			double l_b = m_L2+m_Add2+m_Add4;
			// Returns the a*b bottom size only when both sides are positive, else an empty string.
			if(l_a > 0 && l_b > 0)
			{
				l_wffs = l_a.ToString() + "*" + l_b.ToString();
			}
			return l_wffs;
		}
	}
}
