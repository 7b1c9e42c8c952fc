/*
 * An ordered list of cCrossPoint that is parsed from, and written back to, a ':'-separated string.
 * Each segment is handed to cCrossPoint's own constructor.
 */
using System;
using System.Collections;


namespace PE.GDI
{
	/// <summary>
	/// cCrossPoints 的摘要说明。
	/// </summary>
	public class cCrossPoints
	{
		private System.Collections.ArrayList m_lst = new ArrayList();
		public cCrossPoints()
		{
		}
		public cCrossPoints(string p_DefineStr)
		{
			// An empty string still gives one segment, so one point is built from "".
			string[] list=p_DefineStr.Split((char)':');
			for(int i=0;i<list.Length;i++)
			{
				cCrossPoint tmpPoint=new cCrossPoint(list[i]);
				Add(tmpPoint);
			}
		}
		public cCrossPoint this[int index]
		{
			get {return (cCrossPoint)m_lst[index];}
			set {m_lst[index] = value;}
		}
		public void Add(cCrossPoint p_Point)
		{
			m_lst.Add(p_Point);
		}
		public void Remove(cCrossPoint p_Point)
		{
		 m_lst.Remove(p_Point);
		}
		public int Count
		{
			get{return m_lst.Count;}
		}
		public void Clear()
		{
		 m_lst.Clear();
		}
		public override string ToString()
		{
			string result="";
			for(int i=0;i<Count;i++)
			{
				// Joins the items with ':' and no leading separator; items "a" and "b" give "a:b".
				if(result=="")
					result=this[i].ToString();
				else
					result=result+":"+this[i].ToString();
			}
			return result;
		}
	}
}
