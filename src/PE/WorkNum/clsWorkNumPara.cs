/*
 * An ordered list of clsWorkNumParaUnit base values, together with a parts multiplier. Units come
 * from the shared PartsWorkNumPara.XML template by name match, from a saved file through
 * LoadBySaveFile, or through Add. Merging folds another list in by Code and scales its values by
 * that list's PartsNum, and GetValue looks a value up by Code. Save writes the list in the same
 * attribute layout that LoadBySaveFile reads.
 */
using System;
using System.Collections;

namespace PE.WorkNum
{
	public class clsWorkNumPara
	{
		private ArrayList m_lst=new ArrayList();
		/// <summary>
		/// The multiplier that Merging applies to this list's values when it is merged into
		/// another. It starts at 1, so an unchanged list merges at face value.
		/// </summary>
		private int m_partsNum=1;
		#region 属性
		/// <summary>
		/// 部件数量
		/// </summary>
		public int PartsNum
		{
			set
			{
				m_partsNum = value;
			}
			get
			{
				return m_partsNum;
			}
		}

		#endregion


		public clsWorkNumPara()
		{
		}
		/// <summary>
		/// 读取指定作业所有参数
		/// </summary>
		/// <param name="p_name"></param>
		public clsWorkNumPara(string p_name)
		{
			//获取文件名
			string dbName =Project.clsPub.Path +@"System\PartsWorkNumPara.XML";

			// A missing template file leaves the list empty without an error.
			if (System.IO.File.Exists(dbName))
			{
				System.Xml.XmlDocument doc1=new System.Xml.XmlDocument();
				// A null resolver keeps Load from fetching external DTDs or entities.
				doc1.XmlResolver=null;
				doc1.Load(dbName);

				//循环
				System.Xml.XmlElement root=doc1.DocumentElement;
				foreach (System.Xml.XmlElement root_child in root.ChildNodes)
				{
					// The match is a substring test: the first group whose Name contains p_name is
					// loaded, and break stops there. So "Wall" also picks a group named "Outer
					// Wall" if that group comes first. A child that lacks any of the six
					// attributes throws NullReferenceException.
					if(root_child.Attributes["Name"].InnerText.IndexOf(p_name,0)>=0)
					{
						foreach (System.Xml.XmlElement child in root_child.ChildNodes)
						{
							// Value is not read from the template, so it is left as the unit's
							// default.
							clsWorkNumParaUnit paraUnit=new clsWorkNumParaUnit();
							paraUnit.Code=child.Attributes["Code"].InnerText;
							paraUnit.Name=child.Attributes["Name"].InnerText;
							paraUnit.Unit=child.Attributes["Unit"].InnerText;
							paraUnit.SM=child.Attributes["SM"].InnerText;
							paraUnit.Part=child.Attributes["Part"].InnerText;
							paraUnit.Kind=Project.clsPub.ToInt(child.Attributes["Kind"].InnerText);
							m_lst.Add(paraUnit);
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// 添加一个基数单元，一般用于打开方案或增加记录
		/// </summary>
		public void Add(clsWorkNumParaUnit p_paraUnit)
		{
			m_lst.Add(p_paraUnit);
		}
		/// <summary>
		/// 删除某一索引位置上的基数数值，此操作将引起基数索引的变更
		/// </summary>
		public void Remove(int p_index)
		{
			// Every later index shifts down by one.
			m_lst.RemoveAt(p_index);
		}

		/// <summary>
		/// 获取基数对象
		/// </summary>
		public clsWorkNumParaUnit this [int p_index]
		{
			get
			{
				return (clsWorkNumParaUnit)m_lst[p_index];
			}
		}

		/// <summary>
		/// 参数数量
		/// </summary>
		public int Count
		{
			get
			{
				return m_lst.Count;
			}
		}


		/// <summary>
		/// 合并，根据编码合并
		/// </summary>
		/// <param name="p_WorkNumPara"></param>
		public void Merging(clsWorkNumPara p_WorkNumPara)
		{
			// Each incoming unit is matched by Code against the first equal unit here. On a match,
			// Value × PartsNum is added through AddValue; otherwise a copy with the scaled value
			// is appended. For example, an incoming A with Value 2.5 and PartsNum 4 adds 10 to the
			// existing A. Duplicate codes in the argument end up summed, because a copy appended
			// earlier in the loop is found by later ones.
			for(int j=0;j<p_WorkNumPara.Count;j++)
			{
				bool b=false;
				for(int i=0;i<this.Count;i++)
				{
					if(this[i].Code == p_WorkNumPara[j].Code)
					{
						
						this[i].AddValue(p_WorkNumPara[j].Value * p_WorkNumPara.PartsNum);
						b=true;
						break;
					}
				}
				if(!b)
				{
					clsWorkNumParaUnit p=new clsWorkNumParaUnit();
					p.Code=p_WorkNumPara[j].Code;
					p.Name=p_WorkNumPara[j].Name;
					p.Unit=p_WorkNumPara[j].Unit;
					p.Value=p_WorkNumPara[j].Value * p_WorkNumPara.PartsNum;
					p.SM=p_WorkNumPara[j].SM;
					p.Part=p_WorkNumPara[j].Part;
					p.Kind=p_WorkNumPara[j].Kind;

					this.Add(p);
				}
			}
		}
		/// <summary>
		/// 根据code获取值
		/// </summary>
		/// <param name="p_code"></param>
		/// <returns></returns>
		public double GetValue(string p_code)
		{
			// An unknown code returns 0, which cannot be told apart from a stored 0. With
			// duplicate codes, the first one wins.
			double d=0;
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Code==p_code)
				{
					d=this[i].Value;
					break;
				}
			}
			return d;
		}

		/// <summary>
		/// 根据保存的文件
		/// </summary>
		public void LoadBySaveFile(string p_fileName)
		{
			if(System.IO.File.Exists(p_fileName))
			{
				//获取文件名
				System.Xml.XmlDocument doc1=new System.Xml.XmlDocument();
				doc1.XmlResolver=null;
				doc1.Load(p_fileName);

				System.Xml.XmlElement root=doc1.DocumentElement;

				// Units are appended to what the list already holds, so loading twice duplicates
				// them. Element names are ignored and only attributes are read.
				foreach (System.Xml.XmlElement child in root.ChildNodes)
				{
					clsWorkNumParaUnit paraUnit=new clsWorkNumParaUnit();
					paraUnit.Code=child.Attributes["Code"].InnerText;
					paraUnit.Name=child.Attributes["Name"].InnerText;
					paraUnit.Unit=child.Attributes["Unit"].InnerText;
					paraUnit.Value=Project.clsPub.ToDouble(child.Attributes["Value"].InnerText);
					paraUnit.SM=child.Attributes["SM"].InnerText;
					paraUnit.Part=child.Attributes["Part"].InnerText;
					paraUnit.Kind=Project.clsPub.ToInt(child.Attributes["Kind"].InnerText);
					m_lst.Add(paraUnit);
				}
			}

		}
		/// <summary>
		/// 保存到指定文件
		/// </summary>
		/// <param name="p_fileName"></param>
		public void Save(string p_fileName)
		{
			// An empty list writes nothing, so any existing file is left unchanged.
			if(m_lst.Count==0)return;
			//创建XML
			System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
			// The root is WorkNumPara, with one Row element for each unit.
			System.Xml.XmlElement Element=doc.CreateElement("WorkNumPara");	//根结点
			for(int i=0;i<m_lst.Count;i++)
			{
				clsWorkNumParaUnit paraUnit=(clsWorkNumParaUnit)m_lst[i];
				System.Xml.XmlElement obj=doc.CreateElement("Row");
				System.Xml.XmlAttribute xmlc1 = doc.CreateAttribute("Code");
				xmlc1.InnerText =paraUnit.Code;
				obj.Attributes.Append(xmlc1);
				System.Xml.XmlAttribute xmlc4 = doc.CreateAttribute("Name"); 
				xmlc4.InnerText =paraUnit.Name;
				obj.Attributes.Append(xmlc4);

				System.Xml.XmlAttribute xmlc5 = doc.CreateAttribute("Unit"); 
				xmlc5.InnerText =paraUnit.Unit;
				obj.Attributes.Append(xmlc5);
				System.Xml.XmlAttribute xmlc6 = doc.CreateAttribute("Value"); 
				xmlc6.InnerText =paraUnit.Value.ToString();
				obj.Attributes.Append(xmlc6);

				System.Xml.XmlAttribute xmlc7 = doc.CreateAttribute("SM"); 
				xmlc7.InnerText =paraUnit.SM;
				obj.Attributes.Append(xmlc7);
				
				System.Xml.XmlAttribute xmlc8 = doc.CreateAttribute("Part"); 
				xmlc8.InnerText =paraUnit.Part;
				obj.Attributes.Append(xmlc8);

				System.Xml.XmlAttribute xmlc9 = doc.CreateAttribute("Kind"); 
				xmlc9.InnerText =paraUnit.Kind.ToString();
				obj.Attributes.Append(xmlc9);

				Element.AppendChild(obj);

			}
			doc.AppendChild(Element);
			// Any existing file at p_fileName is overwritten.
			doc.Save(p_fileName);
		}
	}
}
