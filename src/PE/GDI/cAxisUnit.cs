/*
 * Holds one axis label record (code, size, ID, two show-state integers, main or auxiliary kind,
 * and an out size) and converts it to and from a "◆"-separated string. The string constructor
 * reads the fields by position and ToString writes them back in the same order, so the two must
 * change together. OutSize is not part of that string. IsAidedAxis and IsMainAxis are opposite
 * views of one kind field, and setting either to false switches to the other kind.
 */
using System;

namespace PE.GDI
{
	/// <summary>
	/// cAxisUnit类: 轴号定义单元类
	/// </summary>
	public class cAxisUnit
	{
		public enum AxisKind:int
		{ 
			/// <summary>
			/// 主轴线
			/// </summary>
			MainAxis=1,
			/// <summary>
			/// 辅助轴线
			/// </summary>
			AdiedAxis=2
		}

		private string m_Code = "";
		public string Code
		{
			get{ return m_Code;}
			set{ m_Code = value;}
		}
		private int m_Size = 0;
		public int Size
		{
			get{ return m_Size;}
			set{ m_Size = value;}
		}
		private int m_ID = 0;
		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			get{ return m_ID;}
			set{ m_ID = value;}
		}
		private int m_ShowState1 = 1;
		public int ShowState1
		{
			get
			{
				return m_ShowState1;
			}
			set
			{
				m_ShowState1 = value;
			}
		}
		private int m_ShowState2 = 1;
		public int ShowState2
		{
			get
			{
				return m_ShowState2;
			}
			set
			{
				m_ShowState2 = value;
			}
		}

		private AxisKind m_AxisKind = AxisKind.MainAxis;

		public cAxisUnit()
		{
		}
		public cAxisUnit(string p_Code,int p_Size)
		{
			this.Code = p_Code;
			this.Size = p_Size;
		
		}
		/// <summary>
		/// Fields are read by position: size, code, ID, show state 1, show state 2, kind. Any
		/// missing trailing field keeps its default. For example, "500◆A◆3" gives Size 500, Code
		/// "A", ID 3, both show states 1, and a main axis.
		/// </summary>
		public cAxisUnit(string p_Str)
		{
			string t_Temp = p_Str;
			
			string[] strArr = t_Temp.Split("◆".ToCharArray());

			this.Size = Project.clsPub.ToInt(strArr[0]);
			if(strArr.Length > 1)
				this.Code = strArr[1];
			if(strArr.Length > 2)
				this.ID = Project.clsPub.ToInt(strArr[2]);
			if(strArr.Length > 3)
			{
				this.ShowState1 = Project.clsPub.ToInt(strArr[3]);	
			}
			if(strArr.Length > 4)
			{
				this.ShowState2 = Project.clsPub.ToInt(strArr[4]);			
			}
			if(strArr.Length > 5)
			{
				// Only "1" selects a main axis; any other sixth field, including an empty one,
				// selects an auxiliary axis.
				if(strArr[5] == "1")
				{
                    m_AxisKind =AxisKind.MainAxis; 

				}
				else
				{
                    m_AxisKind = AxisKind.AdiedAxis;
				}
			}

		}

		private int m_OutSize = 0;
		/// <summary>
		/// 轴号要超出这两点的尺寸
		/// </summary>
		public int OutSize
		{
			get
			{
				return m_OutSize;
			}
			set
			{
				m_OutSize = value;
			}
		}

		/// <summary>
		/// 是否为辅助轴线
		/// </summary>
		public bool IsAidedAxis
		{
			get
			{
				if(m_AxisKind == AxisKind.AdiedAxis) 
					return true;
				else
					return false;
			}
			set
			{
				if(value)
					m_AxisKind = AxisKind.AdiedAxis;
				else
					m_AxisKind = AxisKind.MainAxis;
			}
		}

		public bool IsMainAxis
		{
			get
			{
				if(m_AxisKind == AxisKind.MainAxis)
					return true;
				else
					return false;
			}
			set
			{
				if(value)
					m_AxisKind = AxisKind.MainAxis;
				else
					m_AxisKind = AxisKind.AdiedAxis;
			}
		}

		/// <summary>
		/// A shallow copy is enough here because every field is a value type or an immutable
		/// string.
		/// </summary>
		public cAxisUnit Clone()
		{
			return (cAxisUnit)this.MemberwiseClone();
			

		}

		public override string ToString()
		{
			
			// The kind is written as 1 for a main axis and 2 for an auxiliary axis. The parser
			// reads back only "1" as main, so the round trip keeps the kind. OutSize is not
			// written and is lost on a round trip.
			int t_bolIsAidedAxis = 1;
			if(this.m_AxisKind == AxisKind.AdiedAxis)
				t_bolIsAidedAxis = 2;
            
			string t_StrReturn = Size + "◆" + Code + "◆" + ID + "◆" + m_ShowState1 +"◆" + m_ShowState2+  "◆" + t_bolIsAidedAxis;

			return t_StrReturn;
		}

	
	}

}
