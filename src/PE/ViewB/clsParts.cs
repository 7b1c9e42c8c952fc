/*
 * Keeps an ordered list of GDI.IU.cBaseIU parts with index access, lookup and removal.
 */
using System;
using System.Collections;

namespace PE.ViewB
{
	public class clsParts
	{
		private ArrayList m_lst = new ArrayList();

		public clsParts()
		{
		}

		public GDI.IU.cBaseIU this[int index]
		{
			set
			{
				m_lst[index] = value;
			}
			get
			{
				return (GDI.IU.cBaseIU)m_lst[index];
			}
		}

		public int Count
		{
			get
			{
				return m_lst.Count;
			}
		}

		public int IndexOf(GDI.IU.cBaseIU p_Part)
		{
			return m_lst.IndexOf(p_Part);
		}

		/// <summary>
		/// Only kind "B" creates a part, a cArea built from the definition string and tagged with
		/// the kind; any other kind adds nothing.
		/// </summary>
		public void Add(string p_Kind, string p_DefineStr)
		{
            if (p_Kind == "B")
            {
                GDI.IU.cArea tArea = new GDI.IU.cArea(p_DefineStr);
                tArea.Kind = p_Kind;
                this.Add(tArea);
            }
            else 
            {
            }
		}

		public void Add(GDI.IU.cBaseIU p_Part)
		{
			m_lst.Add(p_Part);
		}

		public void Remove(GDI.IU.cBaseIU p_Part)
		{
			m_lst.Remove(p_Part);
		}

		public void Remove(int p_index)
		{
			// Looks the part up by position, then removes the first list entry equal to it.
			m_lst.Remove(this[p_index]);
		}

		public void Clear()
		{
			m_lst.Clear();
		}
	}
}
