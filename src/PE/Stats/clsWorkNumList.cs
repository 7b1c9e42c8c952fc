/*
 * Reads per-part XML files of work-quantity data into one package collection, and flattens that
 * collection into a list of material packages. Each Load overload replaces m_WorkNumPackages,
 * either with a given collection, with one file, or with the merged files of every part in a parts
 * collection. All the file-based loads parse through GetWorkNumPackagesByFile. GetMatePackages
 * works only on whatever the last Load stored, and the field starts as an empty collection.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1FlexGrid;
using Project;
using PE.DE;
using PE.Work;
using PE.WorkNum;

namespace PE.Stats
{
	public class clsWorkNumList
	{
		public WorkNum.clsWorkNumPackages WorkNumPackages
		{
			get{return this.m_WorkNumPackages;}
		}

        /// <summary>
        /// 工作量统计包
        /// </summary>
        private WorkNum.clsWorkNumPackages m_WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

		public clsWorkNumList()
		{
		}

		public void Load( WorkNum.clsWorkNumPackages p_WorkNumPackages )
		{
			m_WorkNumPackages = p_WorkNumPackages;
		}

		/// <summary>
		/// Load(string) overwrites m_WorkNumPackages for each part, so each part's packages are
		/// copied into pWnps and the field is set once at the end. For example, a part with ID 7 is
		/// read from FullSavePath + "WorkNumList_7.xml".
		/// </summary>
		public void Load(Work.clsPartsCollection p_pc)
		{
			clsWorkNumPackages pWnps = new clsWorkNumPackages();
			for(int i=0;i<p_pc.Count;i++)
			{
                string fName = p_pc[i].FullSavePath + "WorkNumList_" + p_pc[i].ID.ToString() + ".xml";
                Load(fName);
                for (int j = 0; j < m_WorkNumPackages.Count; j++)
                {
                    pWnps.Add( m_WorkNumPackages[j] );
                }
			}
            m_WorkNumPackages = pWnps;
		}

        /// <summary>
        /// This works like the previous overload, but the folder comes from the caller, and the
        /// field is not touched until every file has been merged.
        /// </summary>
        public void Load(Work.clsPartsCollection p_pc, string p_savePath)
        {
            clsWorkNumPackages pWnps = new clsWorkNumPackages();
            for (int i = 0; i < p_pc.Count; i++)
            {
                string fName = p_savePath + "WorkNumList_" + p_pc[i].ID.ToString() + ".xml";
                WorkNum.clsWorkNumPackages pPackages1 = this.GetWorkNumPackagesByFile(fName);
                for (int j = 0; j < pPackages1.Count; j++)
                {
                    pWnps.Add(pPackages1[j]);
                }
            }
            m_WorkNumPackages = pWnps;
        }

		public void Load( string p_fileName )
		{
			m_WorkNumPackages = this.GetWorkNumPackagesByFile(p_fileName);
		}

		private clsWorkNumPackages GetWorkNumPackagesByFile( string p_fileName )
		{
			clsWorkNumPackages pWnps = new clsWorkNumPackages();
			// A missing file yields an empty collection, so that part adds nothing to a merged
			// load.
			if( File.Exists( p_fileName )==false )return pWnps;
			XmlDocument xd = new XmlDocument();
			xd.XmlResolver = null;
			xd.Load( p_fileName );
            if (xd.ChildNodes.Count==0) return pWnps;
            // The expected layout is root, then part elements (Name, Num), then material elements,
            // then Wffs elements. DEKey and UserWffs are the only optional attributes.
            XmlElement xe = (XmlElement)xd.ChildNodes[0];
			foreach(XmlElement xeWn in xe.ChildNodes)
			{
				clsWorkNumPackage pWnp = new clsWorkNumPackage();
				pWnp.PartsName = xeWn.Attributes["Name"].InnerText; 
				pWnp.PartsNum = Project.clsPub.ToInt(xeWn.Attributes["Num"].InnerText);

				foreach(XmlElement xeMate in xeWn.ChildNodes)
				{
					clsMatePackage pMate = new clsMatePackage();
					pMate.Name = xeMate.Attributes["Name"].InnerText;
					pMate.Unit = xeMate.Attributes["Unit"].InnerText;
					pMate.Part = xeMate.Attributes["Part"].InnerText;
					pMate.DE = xeMate.Attributes["DE"].InnerText;
					pMate.Code = xeMate.Attributes["Code"].InnerText;
					if (xeMate.Attributes["DEKey"] != null)
						pMate.DEKey = xeMate.Attributes["DEKey"].InnerText;
					pMate.Enable = true;

					foreach(XmlElement xeWffs in xeMate.ChildNodes)
					{
						string sName = xeWffs.Attributes["Name"].InnerText;
						string sSm = xeWffs.Attributes["SM"].InnerText;
						clsWffs pWffs = new clsWffs( sName, sSm );
						if(xeWffs.Attributes["UserWffs"]!=null)
							pWffs.Wffs_User = xeWffs.Attributes["UserWffs"].InnerText;
						pMate.AddWffs( pWffs );
					}
					pWnp.AddMatePackage( pMate );
				}
				pWnps.Add( pWnp );
			}
			return pWnps;
		}

		public WorkNum.clsMatePackages GetMatePackages()
		{
			clsMatePackages pms = new clsMatePackages();
			for( int i=0;i<this.m_WorkNumPackages.Count;i++)
			{
				clsWorkNumPackage pWnp = m_WorkNumPackages[i];
				int iNum = pWnp.PartsNum;
				// A PartsNum of 0 counts as 1, so materials are not multiplied away.
				if( iNum==0)iNum = 1;
				for(int j=0;j<pWnp.MateCount;j++)
				{
					PE.WorkNum.clsMatePackage mp = pWnp.GetMatePackage(j);
					mp.CaleWorkNum();
					mp.Num = iNum;
					// A DE such as "A/B/C" keeps "A" on this package. New packages for "B" and "C"
					// copy its Code, Part, DEKey, WorkNum and Num. Any name that clsDEInfo
					// resolves to an empty DEName is skipped.
					if( mp.DE.IndexOf("/")>0)//实时工料变量可能返回多个工料名称
					{
						string[] sa = mp.DE.Split( '/');
						mp.DE = sa[0];
						pms.Add( mp );
						for( int k=1;k<sa.Length;k++)
						{
							clsDEInfo deInfo = new clsDEInfo(sa[k], mp.DEKey);
							if(deInfo.DEName != "")
							{
								clsMatePackage mpNew = new clsMatePackage(mp.Code, deInfo.DEName, deInfo.DEUnit,
									sa[k], mp.Part);
                                mpNew.DEKey = mp.DEKey;
                                mpNew.WorkNum = mp.WorkNum;
                                mpNew.Num = mp.Num;
								pms.Add( mpNew );
							}
						}
					}
					else
						pms.Add( mp );
				}
			}
			return pms;
		}
	}
}
