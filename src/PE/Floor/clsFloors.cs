/*
 * Keeps an ordered list of clsSingleFloor objects, bottom floor first, together with a base level,
 * and reads and writes them as a Floors XML element with one Floor child per entry. A floor's Name
 * may hold several comma-separated codes. The string indexer, ToString, GetDownFloor(string) and
 * GetFloorListByString all split on commas, so a single code can be found inside a combined entry.
 * AddFloor by name refuses any name the string indexer already finds, and CreatNewFloor uses that
 * same lookup to pick an unused name.
 */
using System;
using System.Collections;
using System.Xml;
using Project;

namespace PE.Floor
{
	///<summary>
	///clsFloor 的摘要说明。
	///</summary>
	public class clsFloors
	{
		public clsFloors()
		{
		}

		/// <summary>
		///  初始化楼层组
		/// </summary>
		public clsFloors(System.Xml.XmlElement ele)
		{
			// Each child's Name, SameCount and FloorHeight attributes go through AddFloor, so a
			// child whose name already matches is dropped.
			m_floorList.Clear();
			m_levelAtBottom = Project.clsPub.ToDouble(ele.GetAttribute("LevelAtBottom"));
			foreach(XmlElement xml in ele.ChildNodes)
			{
				string name = xml.Attributes["Name"].InnerText.ToString();
				string count = xml.Attributes["SameCount"].InnerText.ToString();
				string height = xml.Attributes["FloorHeight"].InnerText.ToString();
                AddFloor(name,Project.clsPub.ToInt(count), Project.clsPub.ToDouble(height));
                
			}

		}
		/// <summary>
		///一个集合
		/// </summary>
		private ArrayList m_floorList = new ArrayList();

		/// <summary>
		/// 楼层数
		/// </summary>
		public int Count
		{
			get
			{
				return m_floorList.Count;
			}
		}
        /// <summary>
        ///  基础埋深
        /// </summary>
        private double m_levelAtBottom;
        public double LevelAtBottom
        {
            get { return m_levelAtBottom; }
            set { m_levelAtBottom = value; }
        }
		/// <summary>
		/// 集合中是否含有指定的楼层
		/// </summary>
		/// <param name="p_floor">楼层</param>
		public bool ContainFloor(clsSingleFloor p_floor)
		{
			return m_floorList.Contains(p_floor);
		}
		/// <summary>
		/// Matches either the whole Name or any one comma-separated code, so "3,4" is found for
		/// "3,4", "3" or "4". Returns null when nothing matches.
		/// </summary>
		public clsSingleFloor this[string p_name]
		{	
			get
			{
				for(int i=0;i<Count;i++)
				{
					
					if(this[i].Name==p_name)
						return this[i];
					string[] tmpName = this[i].Name.Split(",".ToCharArray());
					for(int j=0;j<tmpName.Length;j++)
					{
						if(tmpName[j]==p_name)
						{
							return this[i];
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// 索引器
		/// </summary>
		/// <param name="p_index">索引序号,0起始</param>
		public clsSingleFloor this[int p_index]
		{
			get
			{
					return (clsSingleFloor) m_floorList[p_index];
			}
		}

		/// <summary>
		/// 前插入一层
		/// </summary>
		/// <param name="p_singleFloor"></param>
		public void InsertFloor(int p_index,clsSingleFloor p_singleFloor)
		{
			m_floorList.Insert(p_index,p_singleFloor);
		}
		/// <summary>
		/// 在尾部插入一层
		/// </summary>
		/// <param name="p_singleFloor"></param>
		public void AddFloor(clsSingleFloor p_singleFloor)
		{
			m_floorList.Add(p_singleFloor);
		}

		/// <summary>
		/// 新建一个楼层
		/// </summary>
		/// <param name="p_name">楼层名字</param>
		/// <param name="p_sameFloorCount">相同层数</param>
		/// <param name="p_height">楼层高度</param>
        /// <returns>返回null表示有同名楼层</returns>
		public clsSingleFloor AddFloor(string p_name,int p_sameFloorCount,double p_height)
		{
            // Because the lookup also matches single codes, a name equal to one code of an
            // existing combined floor is rejected as well.
            clsSingleFloor item = this[p_name];
            if (item == null)  //不允许同名的楼层
            {
                item = new clsSingleFloor(this);
                item.Name = p_name;
                item.SameCount = p_sameFloorCount;
                item.FloorHeight = p_height;

                m_floorList.Add(item);
                return item;
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// 删除指定楼层
		/// </summary>
		/// <param name="p_floor">楼层</param>
		public void DelFloor(clsSingleFloor p_floor)
		{
			if(m_floorList.Contains(p_floor))
			{
				m_floorList.Remove(p_floor);
			}
		}
		/// <summary>
		/// 清除所有楼层数据
		/// </summary>
		public void Clear()
		{
			m_floorList.Clear();
		}
		/// <summary>
		/// 最底层楼层
		/// </summary>
		public clsSingleFloor BottomFloor
		{
			get
			{
				// Index 0 is the bottom, so GetUpFloor moves to higher indices and GetDownFloor to
				// lower ones.
				return this[0];  //是最下层
			}
		}

		/// <summary>
		/// 最顶层楼层
		/// </summary>
		public clsSingleFloor TopFloor
		{
			get
			{
                return this[Count-1];
			}
		}

		/// <summary>
		/// 获得前楼层位置
		/// </summary>
		/// <param name="p_floor">前楼层的clsfloor</param>
		/// <returns>返回前楼层位置 0起始 可返回0 未找到-1</returns>
		public int GetFloorIndex(clsSingleFloor p_floor)
		{
			if(p_floor==null)
				return -1;

			return m_floorList.IndexOf(p_floor);
		}

		/// <summary>
		/// 获得上一层
		/// </summary>
		/// <param name="p_currentFloor">本层</param>
		/// <returns>返回上一层 当为最上层时返回null</returns>
		public clsSingleFloor GetUpFloor(clsSingleFloor p_currentFloor)
		{
			int n=GetFloorIndex(p_currentFloor);

            // For a floor at index 2 in a list of 4, index 3 is returned; the top floor yields
            // null.
            if (n + 1 >= 0 && n + 1 < Count)
			{
				return this[n+1];
			}
            else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得下一层
		/// </summary>
		/// <param name="p_currentFloor">本层</param>
		/// <returns>返回下一层 当为最后一层时返回null</returns>
		public clsSingleFloor GetDownFloor(clsSingleFloor p_currentFloor)
		{
			int n=GetFloorIndex(p_currentFloor);

			// An unknown floor gives n = -1, which fails this check, and null is returned.
			if(n-1>=0&&n-1<Count)
			{
				return this[n-1];
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// 获得下一层
		/// </summary>
		/// <param name="p_currentKey">本层</param>
		/// <returns>返回下一层 当为最后一层时返回null</returns>
		public clsSingleFloor GetDownFloor(string p_currentKey)
		{
			for(int i=0;i<Count;i++)
			{
				string[] tmpName = this[i].Name.Split(",".ToCharArray());
				for(int j=0;j<tmpName.Length;j++)
				{
					if(tmpName[j]==p_currentKey)
					{
                        // For an entry "3,4", key "4" returns that same entry, while key "3"
                        // returns the entry below it, or null when it is the bottom entry.
                        if (j > 0) return this[i];   //同一楼层中前面还有名字，仍返回本层
                        if (i > 0) return this[i - 1]; //返回下一层
                        return null;  //底层没有下
					}
				}
			}
			return null;        
		}

		/// <summary>
		///  回传 |相隔
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Every code is followed by a bar, so floors "1" and "2,3" give "1|2|3|".
			string tmpValue="";  //局部变量也需要先初始化
			for(int i=0;i<Count;i++)
			{
				string[] tmpName = this[i].Name.Split(",".ToCharArray());
				for(int j=0;j<tmpName.Length;j++)
					tmpValue+=tmpName[j]+"|";
			}
			return tmpValue;
		}

		/// <summary>
		/// 获得有效工程的楼层列表
		/// </summary>
		/// <param name="p_c1">起始楼层</param>
		/// <param name="p_c2">终止楼层</param>
		/// <returns></returns>
		public ArrayList GetFloorListByString(string p_c1, string p_c2)
		{
			// Walks the codes bottom to top and adds one clone per code from p_c1 through p_c2,
			// each with CurCode set to that code and SameCount 1. If p_c2 is met before p_c1, only
			// p_c2 is returned. If p_c2 never appears, everything from p_c1 to the top is
			// returned. Codes 1,2,3,4 with range "2" to "3" give clones for 2 and 3.
			ArrayList list=new ArrayList();
			int p=0;
			int k=0;
			for(int i=0;i<Count;i++)
			{
				string[] tmp = this[i].Name.Split(",".ToCharArray());
				for(int j=0;j<tmp.Length;j++)
				{
					if(tmp[j]==p_c1)
					{
						clsSingleFloor newFloor =this[i].Clone();
						newFloor.CurCode = tmp[j];
						newFloor.SameCount=1;
						list.Add(newFloor);
						p = 1;

						if(tmp[j]==p_c2)
							return list;
					}
					else
					{
						if(tmp[j]==p_c2)
						{
							clsSingleFloor newFloor =this[i].Clone();
							newFloor.CurCode = tmp[j];
							newFloor.SameCount=1;
							list.Add(newFloor);
							return list;
						}
						if(p==1)
						{
							clsSingleFloor newFloor =this[i].Clone();
							newFloor.CurCode = tmp[j];
							newFloor.SameCount=1;
							list.Add(newFloor);
						}
					}
				}
			}

			return list;

		}

		/// <summary>
		/// 创建新名字的楼层
		/// </summary>
		/// <returns>返回新名字</returns>
		public string CreatNewFloor()
		{
			// Tries 新建楼层1, 新建楼层2 and so on until the string indexer finds no match. The name is
			// returned but not added.
			int i=1;
			string newName=null;
			while(true)
			{
				newName = "新建楼层"+i.ToString();
				if(this[newName]==null)
					break;
				i++;
			}
			return newName;
		}

		/// <summary>
		/// 返回XML的Element对象
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		public XmlElement GetElement(XmlDocument doc)
		{
			// Writes the same attribute names the XML constructor reads, so the element can be
			// loaded back through clsFloors(XmlElement).
			XmlElement ele=doc.CreateElement("Floors");
			XmlAttribute attr=doc.CreateAttribute("LevelAtBottom");
			attr.InnerText=m_levelAtBottom.ToString();
			ele.Attributes.Append(attr);
			for(int i=0;i<m_floorList.Count;i++)
			{
				XmlElement helper=doc.CreateElement("Floor");
				XmlAttribute attr1 = doc.CreateAttribute("Name");
				attr1.InnerText=this[i].Name;
				helper.Attributes.Append(attr1);
				XmlAttribute attr2 = doc.CreateAttribute("SameCount");
				attr2.InnerText=this[i].SameCount.ToString();
				helper.Attributes.Append(attr2);
				XmlAttribute attr3 = doc.CreateAttribute("FloorHeight");
				attr3.InnerText=this[i].FloorHeight.ToString();
				helper.Attributes.Append(attr3);
				ele.AppendChild(helper);
			}						
			return ele;
		}
	}
}
