using System;
using System.Collections;
using System.Xml;
using Project;

namespace FenvoRo.Other
{
	/// <summary>
	/// 工程中所有独立基础的尺寸(按名称查找)
	/// </summary>
	public class clsCakeDJs
	{
		private ArrayList m_list = new ArrayList();
		private string m_savePath = "";

		/// <summary>
		/// Reads every row of every 独立基础* part listed in the project tree (worktree.xml).
		/// Parts in the dustbin (fourth Kind field "1") are left out.
		/// </summary>
		public clsCakeDJs(string p_savePath)
		{
			m_savePath = p_savePath;
			string file = p_savePath + "worktree.xml";
			if (!System.IO.File.Exists(file)) return;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(file);
			AddNode(doc.DocumentElement);
		}

		private void AddNode(XmlElement p_ele)
		{
			foreach (XmlNode o in p_ele.ChildNodes)
			{
				XmlElement ele = o as XmlElement;
				if (ele == null || ele.Attributes["Kind"] == null) continue;
				//事先规定格式为:Kind|类型|ID|删除标志
				string[] s = ele.Attributes["Kind"].InnerText.Split('|');
				if (s.Length > 3 && s[3] == "1") continue;
				if (s[0] == "Dir")
				{
					AddNode(ele);
				}
				else if (s[0] == "Leaf" && s.Length > 2 && s[1].StartsWith("独立基础"))
				{
					AddParts(new PE.Parts.clsParts(s[1], m_savePath, clsPub.ToInt(s[2])));
				}
			}
		}

		private void AddParts(PE.Parts.clsParts p_parts)
		{
			for (int i = 0; i < p_parts.Table.Rows.Count; i++)
			{
				clsCakeDJ dj = new clsCakeDJ();
				dj.Name = p_parts.GetOtherParaValue(i, "Name");
				dj.L1_1 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "L1")));
				dj.L2_1 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "L2")));
				// 独立基础1 gives its length as A1 and its width as B1 + B2, as CaleJ_DL reads it.
				if (p_parts.Name == "独立基础1")
				{
					dj.L1_1 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "A1")));
					dj.L2_1 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "B1"))) + clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "B2")));
				}
				dj.L1_2 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "L1_2")));
				dj.L2_2 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "L2_2")));
				dj.L1_3 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "L1_3")));
				dj.L2_3 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "L2_3")));
				dj.H_1 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "H_1")));
				dj.H_2 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "H_2")));
				dj.H_3 = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "H_3")));
				dj.Size_Z = p_parts.GetOtherParaValue(i, "HT_Z");
				dj.L_D = p_parts.GetOtherParaValue(i, "L_D");
				dj.H_D = clsPub.ToInt(clsPub.CalExpression(p_parts.GetOtherParaValue(i, "H_D")));
				m_list.Add(dj);
			}
		}

		/// <summary>
		/// The footing named p_code, matched without regard to case. A trailing " Y" (or " X")
		/// gives the direction the crossing strip runs in, so "J-1 Y" reads J-1 along L2. An
		/// unknown name gives an empty footing with all sizes 0.
		/// </summary>
		public clsCakeDJ GetCakeDJ(string p_code)
		{
			string name = p_code.Trim();
			string align = "X";
			string[] codes = name.Split(' ');
			if (codes.Length == 2 && (codes[1].ToUpper() == "X" || codes[1].ToUpper() == "Y"))
			{
				name = codes[0];
				align = codes[1].ToUpper();
			}
			for (int i = 0; i < m_list.Count; i++)
			{
				clsCakeDJ dj = (clsCakeDJ)m_list[i];
				if (dj.Name.ToUpper() == name.ToUpper())
				{
					dj.Align = align;
					return dj;
				}
			}
			return new clsCakeDJ();
		}

		/// <summary>
		/// 独基底宽: L1 of the named footing (L2 when it is read along Y).
		/// </summary>
		public int GetWidth(string p_djName)
		{
			clsCakeDJ dj = GetCakeDJ(p_djName);
			if (dj.Align == "Y") return dj.L2_1;
			return dj.L1_1;
		}

		/// <summary>
		/// 独基上柱的宽度: the first size of the footing's column HT_Z (the second when read along
		/// Y).
		/// </summary>
		public int GetWidth_Z(string p_djName)
		{
			clsCakeDJ dj = GetCakeDJ(p_djName);
			if (dj.Align == "Y") return dj.H_Z;
			return dj.B_Z;
		}
	}
}
