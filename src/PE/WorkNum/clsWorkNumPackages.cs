/*
 * Keeps an ordered list of part packages. It merges their work-quantity parameters into one new
 * clsWorkNumPara, and writes them to an XML file. Each part becomes a P element holding an M
 * element for each enabled material package, and each M holds a W element for each of its
 * formulas.
 */
using System.Collections;
using System.Xml;

namespace PE.WorkNum
{
	/// <summary>
	/// 构件工作量包集合
	/// </summary>
	public class clsWorkNumPackages
	{
		private ArrayList m_list=new ArrayList();

		public clsWorkNumPackages()
		{
		}

		public int Count
		{
			get{return m_list.Count;}
		}

		public clsWorkNumPackage this[int p_index]
		{
			get{return (clsWorkNumPackage)m_list[p_index];}
		}

		public void Add(clsWorkNumPackage p_package)
		{
			m_list.Add(p_package);
		}
		public void Add(clsWorkNumPackages p_packages)
		{
			// Only references are copied, so a later change to a package shows in both
			// collections.
			for(int i=0;i<p_packages.Count;i++)
			{
				m_list.Add(p_packages[i]);
			}
		}

		/// <summary>
		/// 合并所有构件的工作量参数
		/// </summary>
		public clsWorkNumPara GetSumWorkNumPara()
		{
			clsWorkNumPara para=new clsWorkNumPara();
			// An empty collection returns a new default clsWorkNumPara, and the parts are merged
			// in list order.
			for(int i=0;i<Count;i++)
			{
				para.Merging(this[i].WorkNumPara);
			}
			return para;
		}

		/// <summary>
		/// 保存工作量清单（由 PE.Stats.clsWorkNumList 读回）：
		/// 构件(Name,Num) → 参与计算的工料包(Name,Unit,Part,DE,Code,DEKey) → 算式(Name,SM,UserWffs)。
		/// 不写XML声明，读取时取第一个子结点为根
		/// </summary>
		public void Save(string p_fileName)
		{
			XmlDocument doc=new XmlDocument();
			XmlElement root=doc.CreateElement("WorkNumList");
			for(int i=0;i<Count;i++)
			{
				XmlElement eleP=doc.CreateElement("P");
				eleP.SetAttribute("Name",this[i].PartsName);
				eleP.SetAttribute("Num",this[i].PartsNum.ToString());
				for(int j=0;j<this[i].MateCount;j++)
				{
					clsMatePackage mp=this[i].GetMatePackage(j);
					// Disabled packages are left out, so a part with none enabled is still written
					// as an empty P element.
					if(!mp.Enable)continue;
					XmlElement eleM=doc.CreateElement("M");
					eleM.SetAttribute("Name",mp.Name);
					eleM.SetAttribute("Unit",mp.Unit);
					eleM.SetAttribute("Part",mp.Part);
					eleM.SetAttribute("DE",mp.DE);
					eleM.SetAttribute("Code",mp.Code);
					eleM.SetAttribute("DEKey",mp.DEKey);
					for(int k=0;k<mp.WffsCount;k++)
					{
						XmlElement eleW=doc.CreateElement("W");
						eleW.SetAttribute("Name",mp.GetWffs(k).Wffs);
						eleW.SetAttribute("SM",mp.GetWffs(k).SM);
						eleW.SetAttribute("UserWffs",mp.GetWffs(k).Wffs_User);
						eleM.AppendChild(eleW);
					}
					eleP.AppendChild(eleM);
				}
				root.AppendChild(eleP);
			}
			doc.AppendChild(root);
			doc.Save(p_fileName);
		}
	}
}
