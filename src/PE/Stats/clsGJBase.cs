/*
 * Reads rebar lists saved as per-part XML files and returns them flat or summed. Load(string)
 * parses one file into packages: each package is opened by a row whose RowKind is SM and filled by
 * the rows after it. The other Load overloads call it once per part, stamp each package with that
 * part's Kind and gather the results. GetSumJCollection takes the flat copies from GetJCollection,
 * merges matching items and reorders them.
 */
using System;
using System.Xml;
using System.IO;
using PE;
using PE.GJ;
using PE.Work;
using Project;
using App;

namespace PE.Stats
{
	/// <summary>
	/// 钢筋信息部分共享类
	/// </summary>
	public class clsGJBase
	{
		private PE.GJ.clsJPackages m_JPackages = new clsJPackages();

		public PE.GJ.clsJPackages JPackages
		{
			get
			{
				return m_JPackages;
			}
			set
			{
				m_JPackages = value;
			}
		}

		/// <summary>
		/// Load(path) resets m_JPackages, so each part's packages are copied into a separate
		/// collection before the next file is read; a part without a file adds nothing.
		/// </summary>
		public void Load(PE.Work.clsPartsCollection p_ps,string p_savePath)
		{
			clsJPackages m_JPackages_Temp = new clsJPackages();
			for (int i=0;i<p_ps.Count;i++)
			{
				string path = p_savePath+"\\SingleJ_"+p_ps[i].ID+".xml";
				Load(path);
				for (int j=0;j<m_JPackages.Count;j++)
				{
					m_JPackages[j].PartsKind = p_ps[i].Kind;
					m_JPackages_Temp.Add(m_JPackages[j]);
				}
			}

			m_JPackages = m_JPackages_Temp;
		}

		/// <summary>
		/// Same as above, but each part's folder is its own FullSavePath.
		/// </summary>
		public void Load(PE.Work.clsPartsCollection p_ps)
		{
			clsJPackages m_JPackages_Temp = new clsJPackages();
			for (int i=0;i<p_ps.Count;i++)
			{
				string path = p_ps[i].FullSavePath +"\\SingleJ_"+p_ps[i].ID+".xml";
				Load(path);
				for (int j=0;j<m_JPackages.Count;j++)
				{
					m_JPackages[j].PartsKind = p_ps[i].Kind;
					m_JPackages_Temp.Add(m_JPackages[j]);
				}
			}
			
			m_JPackages = m_JPackages_Temp;
		}

		/// <summary>
		/// A missing file leaves an empty set. Each SM row closes the open package and starts a new
		/// one; every other row becomes an item of the package opened last.
		/// </summary>
		public void Load(string p_fileName)
		{
			m_JPackages = new clsJPackages();
			if (File.Exists(p_fileName))
			{
				XmlDocument xd = new XmlDocument();
				xd.Load(p_fileName);
				XmlElement root = xd.DocumentElement;

				clsJPackage p = null;
				foreach (object itemNode in root.ChildNodes)
				{
					XmlElement itemEle = (XmlElement)itemNode;
					if (itemEle.Attributes["RowKind"].InnerText=="SM")
					{
						if (p!=null) m_JPackages.Add(p);

						p = new clsJPackage();
						p.Name = itemEle.Attributes["Name"].InnerText;
						p.Num = Project.clsPub.ToInt(itemEle.Attributes["Num"].InnerText);
					}
					else
					{
						clsSingleJ j = new clsSingleJ();
						j.Name = itemEle.Attributes["Name"].InnerText;
						j.Num = Project.clsPub.ToInt(itemEle.Attributes["Num"].InnerText);
						j.Rate = itemEle.Attributes["Rate"].InnerText;							
						j.Dia = Project.clsPub.ToDouble(itemEle.Attributes["Dia"].InnerText);
						j.Wffs = itemEle.Attributes["Wffs"].InnerText;
						j.DaJWffs = itemEle.Attributes["DaJ"].InnerText;
						j.DaJLen = itemEle.Attributes["DaJLen"].InnerText;
						j.Len = Project.clsPub.ToInt(itemEle.Attributes["Len"].InnerText);
						j.TotalNum = Project.clsPub.ToInt(itemEle.Attributes["TotalNum"].InnerText);
						j.Weight = Project.clsPub.ToDouble(itemEle.Attributes["Weight"].InnerText);
						j.DaJKind = itemEle.Attributes["DaJKind"].InnerText;
						j.Class = itemEle.Attributes["Class"].InnerText;
						j.Code = itemEle.Attributes["IcoCode"].InnerText;

						// Without Doc, Doc1 and Doc2 are joined by a comma: "a" and "b" give
						// "a,b", while "" and "b" give "b".
						if (itemEle.Attributes["Doc"]!=null)           //平法运算用到
							j.Doc = itemEle.Attributes["Doc"].InnerText;
						else
						{
							string sDoc = itemEle.Attributes["Doc1"].InnerText;
							string sDoc2 = itemEle.Attributes["Doc2"].InnerText;

							j.Doc = sDoc;
							if (sDoc2 != "")
							{
								if (j.Doc != "")
									j.Doc = j.Doc + "," + sDoc2;
								else
									j.Doc = sDoc2;
							}

						}
						

						if (itemEle.Attributes["NumWffs"]!=null)
						{
							j.NumWffs = itemEle.Attributes["NumWffs"].InnerText;
						}
						if (itemEle.Attributes["ID"]!=null)
						{
							j.ID = itemEle.Attributes["ID"].InnerText; 			//复制类 增加钢筋编号属性
						}

						if (itemEle.Attributes["UserDaJCount"]!=null)
						{
							j.UserDaJCount = Project.clsPub.ToInt(itemEle.Attributes["UserDaJCount"].InnerText);
						}

						if (itemEle.Attributes["TagClass"]!=null)
						{
							j.TagClass = Project.clsPub.ToInt(itemEle.Attributes["TagClass"].InnerText);  //刚筋类别
						}

						p.JCollection.Add(j);
					}
				}
				// The last package has no following SM row to add it, so it is added here.
				if (p!=null) m_JPackages.Add(p);
			}
		}

		//得到所有空间钢筋信息
		public clsJCollection GetJCollection()
		{
			clsJCollection ps = new clsJCollection();
			for (int i=0;i<m_JPackages.Count;i++)
			{
				for(int j=0;j<m_JPackages[i].JCollection.Count;j++)
				{
					ps.Add(m_JPackages[i].JCollection[j].Clone());
				}
			}
			return ps;
		}

		//钢筋汇总
		public clsJCollection GetSumJCollection()
		{
			//得到所有空间钢筋信息
			clsJCollection js = this.GetJCollection();

			//钢筋汇总
			for (int i=0;i<js.Count;i++)
			{
				// Later items equal to item i on GetOldRate(Rate), Class, Dia and TagClass add
				// their Weight to item i and are removed. j is not advanced after a removal
				// because the next item shifts into slot j. For example, weights 5 and 3 leave one
				// item of weight 8.
				int j=i+1;
				while (j<js.Count)
				{
					if (  App.clsFunction.GetOldRate(js[j].Rate)  == App.clsFunction.GetOldRate(js[i].Rate) && js[j].Class == js[i].Class && js[j].Dia == js[i].Dia  && js[j].TagClass == js[i].TagClass   )
					{
						js[i].Weight += js[j].Weight;
						js.Remove(j);
					}
					else
						j++;
				}
			}

			for(int i=0;i<js.Count-1;i++)
			{
				clsSingleJ src = js[i];
				for(int j=i+1;j<js.Count;j++)
				{
					clsSingleJ curtGJ = js[j];
					string SrcOldRate = App.clsFunction.GetOldRate(src.Rate);
					string CurtOldRate = App.clsFunction.GetOldRate(curtGJ.Rate);

					// A swap happens only when slot i has the larger Dia and an old rate not below
					// slot j's; src follows the item now at i, so later j are compared against it.
					if(  src.Dia > curtGJ.Dia && SrcOldRate.CompareTo(CurtOldRate) >= 0 )
					{
						clsSingleJ CurtGJ = curtGJ.Clone();

						js[j] = src.Clone();
						src = CurtGJ;
						js[i] = src;
					}
				}
			}

			return js;
		}
	
	}
}
