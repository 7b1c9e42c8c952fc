/*
 * Keeps an ordered list of clsSingleJ bars plus a waste-scheme name, and applies numbering, naming
 * and merging to the whole list. Callers add bars one at a time or append another collection.
 * FillSingleID numbers only bars whose ID is still empty, so calling it after each batch leaves
 * earlier IDs untouched. MergingSameJ then folds matching bars into the first one found.
 */
using System.Collections;

namespace PE.GJ
{
	/// <summary>
	/// 单根钢筋集合
	/// </summary>
	public class clsJCollection
	{
		private ArrayList m_list=new ArrayList();
		private string m_wasteName="";

		public clsJCollection()
		{
		}

		public int Count
		{
			get{return m_list.Count;}
		}

		public clsSingleJ this[int p_index]
		{
			get{return (clsSingleJ)m_list[p_index];}
			set{m_list[p_index]=value;}
		}

		/// <summary>
		/// 损耗方案名称
		/// </summary>
		public string WasteName
		{
			get{return m_wasteName;}
			set{m_wasteName=value;}
		}

		public void Add(clsSingleJ p_sj)
		{
			m_list.Add(p_sj);
		}
		/// <summary>
		/// This copies references, not bars: the same clsSingleJ objects are then held by both
		/// collections, so a change through one shows in the other.
		/// </summary>
		public void Add(clsJCollection p_JC)
		{
			for(int i=0;i<p_JC.Count;i++)
			{
				m_list.Add(p_JC[i]);
			}
		}
		public void Remove(int p_index)
		{
			m_list.RemoveAt(p_index);
		}

		#region 填充编号与名称
		public void FillSingleID(string p_PartsClass,string p_JName)
		{
			// These overloads default to a fresh clsTagJ, and to row 0 when no row is given.
			FillSingleID(p_PartsClass,p_JName,new clsTagJ(),0);
		}
		public void FillSingleID(string p_PartsClass,string p_JName,int p_rowID)
		{
			FillSingleID(p_PartsClass,p_JName,new clsTagJ(),p_rowID);
		}
		public void FillSingleID(string p_PartsClass,string p_JName,clsTagJ p_tagJ,int p_rowID)
		{
			//只给尚无编号的钢筋编号：调用者每添加一组钢筋后即编号一次
			for(int i=0;i<Count;i++)
			{
				if(this[i].ID=="") this[i].SetID(p_PartsClass,p_JName,p_tagJ,p_rowID);
			}
		}
		public void FillSingleID_WithCode(int p_Code)
		{
			for(int i=0;i<Count;i++)
			{
				// Unlike FillSingleID, this renumbers every bar, whether or not it already has an
				// ID.
				this[i].SetID_WithNewCode(p_Code);
			}
		}
		public void FillSingleName(string p_name)
		{
			for(int i=0;i<Count;i++)
			{
				this[i].Name=p_name;
			}
		}
		#endregion

		/// <summary>
		/// 合并相同钢筋：名称、级别、直径、代码与算式都相同的钢筋只留第一根，根数相加
		/// </summary>
		public void MergingSameJ()
		{
			for(int i=0;i<Count;i++)
			{
				// The inner loop walks backwards so that RemoveAt(j) only shifts entries already
				// checked. Count is read again on every pass.
				for(int j=Count-1;j>i;j--)
				{
					if(this[j].Name==this[i].Name && this[j].Rate==this[i].Rate && this[j].Dia==this[i].Dia
						&& this[j].Code==this[i].Code && this[j].Wffs==this[i].Wffs)
					{
						// Example: bars 0 and 2 match with Num 4 and 3. Bar 0 ends with Num 7 and
						// bar 2 is removed.
						this[i].Num+=this[j].Num;
						m_list.RemoveAt(j);
					}
				}
			}
		}
	}
}
