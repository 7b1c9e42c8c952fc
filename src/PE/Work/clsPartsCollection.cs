/*
 * Collects clsParts in an ArrayList, either directly or by walking a TreeNode subtree. The
 * TreeNode overload reads the Tag text as '|'-separated fields. A "Leaf" adds one part and then
 * climbs its ancestors to copy the nearest floor's code. A "Dir" recurses into every child, and a
 * fourth field of "1" skips the node together with its subtree.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PE.Work
{
	/// <summary>
	/// clsPartsCollection 的摘要说明。
	/// </summary>
	public class clsPartsCollection
	{
		private ArrayList m_list = new ArrayList();
		public clsPartsCollection()
		{
		}
		public clsParts this[int index]
		{
			set{m_list[index] = value;}
			get{return (clsParts)m_list[index];}
		}
		public int Count
		{
			get{return m_list.Count;}
		}
		public void Add(clsParts p_parts)
		{
			m_list.Add(p_parts);
		}
		public void RemoveAll()
		{
			m_list.RemoveRange(0,m_list.Count);
		}
		public void Add(int p_id,string p_name ,string p_kind)
		{
			clsParts p = new clsParts(p_id,p_name,p_kind);
			m_list.Add(p);
		}
		public void Add(TreeNode p_node)
		{
			if(p_node == null || p_node.Tag == null)
				return;
			string tag = p_node.Tag.ToString();
			string[] s = tag.Split('|');//事先规定格式为:Kind|类型|ID
			//如果该结点是被删除的则返回
			if(s.Length >3 && s[3]=="1")
				return;
			//如果该结点是构件则首先将该节点存入集合，再判定该节点的父节点是否是楼层，如果是，则存楼层
			if(s[0] == "Leaf")
			{
				if(s.Length>2)
				{
					// The new part is last in the list, so the FloorCode assignment below reaches
					// it through Count - 1. A Leaf with fewer than three fields is ignored.
					this.Add(Project.clsPub.ToInt(s[2]),p_node.Text , s[1]);//该节点置于集合的最后一个
					TreeNode tNodeParent = p_node.Parent;
					// The climb stops at the first ancestor without a Tag, even if a floor lies
					// above it; in that case FloorCode stays empty.
					while(tNodeParent != null && tNodeParent.Tag!=null)
					{
						string tagParent = tNodeParent.Tag.ToString();
						string[] sParent =tagParent.Split('|');//事先规定格式为:Kind|类型|ID
						//如果是楼层，则存入集合，否则，跳出循环
						if(sParent.Length>2 && sParent[1] == "floor")
						{
							this[this.Count-1].FloorCode = sParent[2];
                            break;
						}
						tNodeParent = tNodeParent.Parent;
					}
				}
			}
			else if(s[0]=="Dir")
			{
                for (int i = 0; i < p_node.Nodes.Count; i++)
                {
                    this.Add(p_node.Nodes[i]);
                }
				
			}
		}
	}
}
