/*
 * Works out cut length, lap count and weight for every bar in a set of bar packages, and writes
 * the results to XML tables. The constructor reads the lap, hook and threshold parameters from the
 * work object once. Load merges the packages and builds a length formula for each bar. That
 * formula comes from the bar's own formula, the hook terms of its shape, and an optional override
 * from JT.mdb in the save path. It then substitutes d and hook values chosen by bar class,
 * evaluates the formula, adds lap length and weight, and appends the package to JPackages. Save
 * and SaveSum read JPackages, so they only reflect bars after Load has run.
 */
using System;
using PE.Work;
using PE.GJ;
using PE.Stats;
using PE.Config;
using PE.Ico;
using System.Collections;
using PE.Para;
using System.Data;
using System.Xml;
using System.IO;

namespace PE.Stats
{
    public class clsGJ:clsGJBase
    {
        #region   成员变量

        /// <summary>
        /// Diameter threshold: bars at or above it use m_fixLen1 as the stock length for counting
        /// laps, and thinner bars use m_fixLen2.
        /// </summary>
        private int m_Dia_F=0;
        private int m_fixLen1=0;
        private int m_fixLen2=0;
        /// <summary>
        /// The *_1 hook values are used for bars whose class does not have "G" as its second
        /// character; the *_2 values are used for "G" bars.
        /// </summary>
        private string m_WG180_1 = "";
        private string m_WG180_2 = "";
        private string m_WG135_1 = "";
        private string m_WG135_2 = "";
        private double m_Dia_NoDaJ = 0;//钢筋直径小于多少不计算搭接
        private PE.Work.clsWork m_work;
        /// <summary>
        /// Supplies the density that Load uses to turn bar length into weight.
        /// </summary>
        private PE.Config.clsGangJ m_GangJ = new PE.Config.clsGangJ();   //钢筋配置
        #endregion

        #region   构造

        public clsGJ(PE.Work.clsWork p_work)
        {
            m_work = p_work;
            m_Dia_F = Project.clsPub.ToInt(m_work.GetWorkParaValue("Dia_F"));
            m_fixLen1 = Project.clsPub.ToInt(m_work.GetWorkParaValue("FixLen1"));
            m_fixLen2 = Project.clsPub.ToInt(m_work.GetWorkParaValue("FixLen2"));
            m_WG180_1 = m_work.GetWorkParaValue("WG180_1");
            m_WG180_2 = m_work.GetWorkParaValue("WG180_2");
            m_WG135_1 = m_work.GetWorkParaValue("WG135_1");
            m_WG135_2 = m_work.GetWorkParaValue("WG135_2");
            // The work's standard and save path select which rule table supplies the no-lap
            // diameter.
            m_Dia_NoDaJ = Project.clsPub.ToDouble(Project.clsPub.GetRulerValue("一级钢直径小于多少不计算搭接", m_work.WorkInfo.Standard, m_work.SavePath));
        }
        #endregion

        #region   计算方法
        public void Load(PE.GJ.clsJPackages p_JPackages)
        {
            // True only when JT.mdb exists; it gates both the per-bar length lookup and the final
            // Close.
            bool VbIsLoad = false;
            string vsFile = this.m_work.SavePath + "JT.mdb";
            PE.DB.clsDataBase vDB = new PE.DB.clsDataBase(vsFile);
            if (File.Exists(vsFile))
            {
                VbIsLoad = true;
            }
            // Only the local parameter is replaced by the grouped collection, so the caller's
            // reference still points at the ungrouped packages.
            p_JPackages = Project.clsCaleJ.GetGroupGJ(p_JPackages);//合并同类项,2010.10.20
            for (int i = 0; i < p_JPackages.Count; i++)
            {
                if (p_JPackages[i].JCollection.Count > 0)
                {
                    PE.GJ.clsJCollection vItem = p_JPackages[i].JCollection;
                    for (int j = 0; j < vItem.Count; j++)
                    {
                        PE.GJ.clsSingleJ j_Item = vItem[j];
                        PE.Ico.clsIco vIco = new Ico.clsIco(j_Item.Code);//构造图形

                        // Bars per package times package count, e.g. 4 per package and 5 packages
                        // gives 20.
                        j_Item.TotalNum = j_Item.Num * p_JPackages[i].Num;
                        if (j_Item.State == 0)//表示单根设计
                        {
                            // Only single-designed bars (State 0) get the shape's hook term
                            // appended to their own formula.
                            j_Item.Wffs = GetSingJWffs(j_Item.Wffs, vIco.Wffs);
                        }

                        string n_wffs = j_Item.Wffs;
                        if (VbIsLoad)//从表中读取
                        {
                            // Single quotes are doubled so the ID can sit inside the quoted SQL
                            // literal; a null ID becomes an empty string.
                            string vsJID = (j_Item.ID ?? "").Replace("'", "''");
                            DataTable vDT = vDB.ExeQuery("SELECT * FROM SingleJ WHERE JID='" + vsJID + "'");
                            if (vDT.Rows.Count > 0)
                            {
                                string vsTLen = Project.clsPub.GetStringByObject(vDT.Rows[0]["TLen"]);
                                if (vsTLen != "")
                                {
                                    // A TLen that starts with an operator extends the formula,
                                    // e.g. "3000" plus "+50" gives "3000+50". Any other TLen
                                    // replaces the formula entirely.
                                    if (Project.clsCaleWorkNum.IsOperator(vsTLen.Substring(0,1)))  //第一位是运算符
                                        n_wffs += vsTLen;
                                    else
                                        n_wffs = vsTLen;
                                }
                            }
                        }
                        clsBasePara vPara;
                        vPara = new clsBasePara();
                        vPara.Name = "d";
                        vPara.Value = j_Item.Dia.ToString();
                        vIco.ParaList.Add(vPara);
                        //有些图形在搭接之前，根据钢筋等级的不同，弯钩退一个D
                        if (j_Item.Class.Length > 1 && j_Item.Class.Substring(1, 1) == "G")//{ 热轧带肋钢筋}
                        {
                            double r_Dia = j_Item.Dia;
                            int L_PingZ= Project.clsPub.ToInt(m_work.GetWorkParaValue("L_PingZ"));
                            // For short ribbed bars the hook term is replaced by a fixed
                            // expression. For example, with Dia 6 and L_PingZ 75, 60 < 75, so
                            // "WG135*d" becomes "(1.9*d+75)". In that case no WG180 or WG135
                            // parameter is added, because the term no longer appears.
                            if (10 * j_Item.Dia < L_PingZ)
                            {
                                string vExpr;
                                vExpr = "(1.9*d+" + L_PingZ.ToString() + ")";
                                if (j_Item.Wffs.IndexOf("WG135", 0) > 0)
                                    j_Item.Wffs = Project.clsPub.GetStringBySwapString(j_Item.Wffs, "WG135*d", vExpr);
                                else  if (j_Item.Wffs.IndexOf("WG180", 0) > 0)
                                    j_Item.Wffs = Project.clsPub.GetStringBySwapString(j_Item.Wffs, "WG180*d", vExpr);                               
                                // The length formula is reset to the rewritten bar formula, so a
                                // TLen read from the table does not apply in this branch.
                                n_wffs = j_Item.Wffs;
                            }
                            else
                            {
                                vPara = new clsBasePara();
                                vPara.Name = "WG180";
                                vPara.Value = this.m_WG180_2;
                                vIco.ParaList.Add(vPara);

                                vPara = new clsBasePara();
                                vPara.Name = "WG135";
                                vPara.Value = this.m_WG135_2;
                                vIco.ParaList.Add(vPara);
                            }
                        }
                        else
                        {
                            vPara = new clsBasePara();
                            vPara.Name = "WG180";
                            vPara.Value = this.m_WG180_1;
                            vIco.ParaList.Add(vPara);

                            vPara = new clsBasePara();
                            vPara.Name = "WG135";
                            vPara.Value = this.m_WG135_1;
                            vIco.ParaList.Add(vPara);
                        }
                        // The stored formula keeps the substituted d and hook values, which Save
                        // writes out as Wffs.
                        j_Item.Wffs = Project.clsPub.GetWffsBySwapPara(vIco.ParaList, j_Item.Wffs);
                        int n_vNum = 0;
                        string n_vJWffs = n_wffs;
                        // Evaluates the length formula with d and the hook values filled in; the
                        // result is truncated to an int.
                        string n_vExpr = Project.clsPub.GetWffsBySwapPara(vIco.ParaList, n_vJWffs);
                        string n_vExprValue = Project.clsPub.CalExpressionWithFun(n_vExpr);
                        int n_vNewLen = Project.clsPub.ToInt(n_vExprValue);

                        int n_TmpRate = App.clsFunction.GetJRate(j_Item.Rate);

                        // Rate-1 bars thinner than the ruler's diameter get no laps at all,
                        // regardless of length.
                        if (n_TmpRate == 1 && j_Item.Dia < m_Dia_NoDaJ)
                        {
                            n_vNum = 0;
                        }
                        else
                        {
                            if (j_Item.Dia >= this.m_Dia_F)
                                n_vNum = Project.clsPub.DaJCount(n_vNewLen, this.m_fixLen1);
                            else
                                n_vNum = Project.clsPub.DaJCount(n_vNewLen, this.m_fixLen2);
                        }
                        // The computed count is added to any count already on the item, not
                        // assigned.
                        j_Item.DaJCount = j_Item.DaJCount + n_vNum;
                        // A positive user count overrides both the computed and the accumulated
                        // value. It also drives the DaJKind list below.
                        if (j_Item.UserDaJCount > 0)
                        {
                            j_Item.DaJCount = j_Item.UserDaJCount;
                            n_vNum = j_Item.UserDaJCount;
                        }
                      
                        //I级钢的钢筋搭接长度加2个180度弯钩
                        if (n_TmpRate == 1 && j_Item.DaJLen != "")
                        {
                            // Rate-1 lap length gains two 180-degree hooks, e.g. DaJLen "35*d"
                            // with WG180_1 "6" becomes "(35*d+2*6*d)". This changes the item
                            // itself.
                            j_Item.DaJLen = "(" + j_Item.DaJLen + "+2*" + this.m_WG180_1 + "*d)";
                        }
                        string n_vDaJKind = "";
                        // Repeats DaJKind once per lap, comma-separated, e.g. 3 laps of "X" gives
                        // "X,X,X"; zero laps leaves it empty.
                        for (int k = 1; k <= n_vNum; k++)
                        {
                            if (k > 1)
                                n_vDaJKind = n_vDaJKind + "," + j_Item.DaJKind;
                            else
                                n_vDaJKind = j_Item.DaJKind;
                        }
                        if (n_vDaJKind != "")
                        {
                            // The lap list is appended to Doc directly, with no separator.
                            if (j_Item.Doc == "")
                                j_Item.Doc = n_vDaJKind;
                            else
                                j_Item.Doc = j_Item.Doc + n_vDaJKind;
                        }
                        if (j_Item.DaJCount > 0 && j_Item.DaJLen != "")
                        {
                            // Lap formula is count times lap length, e.g. 2 laps of "35*d" at Dia
                            // 20 evaluates to 1400, which is added to the cut length.
                            string m_vDaJWffs = j_Item.DaJCount.ToString() + "*" + j_Item.DaJLen;
                            j_Item.DaJWffs = m_vDaJWffs;

                            ArrayList vParaList = new ArrayList();
                            clsBasePara vPara1 = new clsBasePara();
                            vPara1.Name = "d";
                            vPara1.Value = j_Item.Dia.ToString();
                            vParaList.Add(vPara1);

                            n_vNewLen = n_vNewLen + Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(vParaList, m_vDaJWffs)));
                        }

                        j_Item.Len = n_vNewLen;
                        double m_vDensity = m_GangJ.Density(j_Item.Dia.ToString(), j_Item.Rate);
                        // Weight is TotalNum times length times density divided by 1000, rounded
                        // to 2 places. For example, 10 bars of 6000 at density 2.466 give 147.96.
                        j_Item.Weight = Math.Round(j_Item.TotalNum * n_vNewLen * m_vDensity / 1000, 2);
                    }
                  
                    // Only packages with at least one bar are added to JPackages.
                    JPackages.Add(p_JPackages[i]);
                  
                }
            }
            if (VbIsLoad)
            {
                vDB.Close();
            }

        }       
        //判断下料长度的单根公式里是否已经包含了弯钩，如果包含了，则返回小于180度的结果(即得到的DaJKind为圆圈),
        //如果没有，则根据图号中的WG值计算
        private string GetSingJWffs(string p_wffs1, string p_wffs2)
        {
            // Picks one hook term from the shape formula, checking the doubled forms first. The
            // check order matters because "WG180" would also match "2*WG180". For example, "L"
            // with a shape containing "2*WG180" gives "L+2*WG180*d". An empty bar formula takes
            // the shape formula unchanged.
            string n_NewStr = "";
            if (p_wffs1 == "")
                n_NewStr = p_wffs2;
            else
            {
                if (p_wffs2.IndexOf("2*WG180") >= 0)
                    n_NewStr = p_wffs1 + "+2*WG180*d";
                else
                {
                    if (p_wffs2.IndexOf("2*WG135") >= 0)
                        n_NewStr = p_wffs1 + "+2*WG135*d";
                    else
                    {
                        if (p_wffs2.IndexOf("WG180") >= 0)
                            n_NewStr = p_wffs1 + "+WG180*d";
                        else
                        {
                            if (p_wffs2.IndexOf("WG135") >= 0)
                                n_NewStr = p_wffs1 + "+WG135*d";
                            else
                                n_NewStr = p_wffs1;
                        }
                    }

                }
            }
            return n_NewStr;
        }
        #endregion 

        #region   保存方法
        public void Load(PE.Work.clsPartsCollection p_ps)
        {
            // Delegates to the overload that takes an explicit path, passing the work's save path.
            this.Load(p_ps, m_work.SavePath);
        }
        //保存单根钢筋明细表
        public void Save(string p_fileName)
        {
            // Writes JTable with one "SM" row per package, followed by one "J" row per bar of that
            // package. Bars with Num 0 or Dia not above 0 are left out.
            XmlDocument doc = new XmlDocument();
            //创建根目录
            XmlElement xmlele = doc.CreateElement("JTable");

            //添加节点
            for (int k = 0; k < this.JPackages.Count; k++)
            {
                XmlElement n_Pakage = doc.CreateElement("Row");

                XmlAttribute n_atrName = doc.CreateAttribute("Name");
                n_atrName.InnerText = this.JPackages[k].Name;
                n_Pakage.Attributes.Append(n_atrName);

                XmlAttribute n_atrNum = doc.CreateAttribute("Num");
                n_atrNum.InnerText = this.JPackages[k].Num.ToString();
                n_Pakage.Attributes.Append(n_atrNum);

                XmlAttribute n_RowKind = doc.CreateAttribute("RowKind");
                n_RowKind.InnerText = "SM";
                n_Pakage.Attributes.Append(n_RowKind);
                xmlele.AppendChild(n_Pakage);

                for (int j = 0; j < this.JPackages[k].JCollection.Count; j++)
                {
                    PE.GJ.clsSingleJ vItem = this.JPackages[k].JCollection[j];
                    if (vItem.Num != 0 && vItem.Dia > 0)
                    {
                        XmlElement xmlchild = doc.CreateElement("Row");
                        XmlAttribute xmlatt1 = doc.CreateAttribute("Name");
                        xmlatt1.InnerText = vItem.Name;
                        xmlchild.Attributes.Append(xmlatt1);

                        XmlAttribute xmlatt2 = doc.CreateAttribute("Num");
                        xmlatt2.InnerText = vItem.Num.ToString();
                        xmlchild.Attributes.Append(xmlatt2);

                        XmlAttribute xmlatt3 = doc.CreateAttribute("Rate");
                        xmlatt3.InnerText = vItem.Rate;
                        xmlchild.Attributes.Append(xmlatt3);

                        XmlAttribute xmlatt4 = doc.CreateAttribute("Dia");
                        xmlatt4.InnerText = vItem.Dia.ToString();
                        xmlchild.Attributes.Append(xmlatt4);

                        XmlAttribute xmlatt5 = doc.CreateAttribute("Wffs");
                        xmlatt5.InnerText = vItem.Wffs;
                        xmlchild.Attributes.Append(xmlatt5);

                        XmlAttribute xmlatt6 = doc.CreateAttribute("DaJ");
                        xmlatt6.InnerText = vItem.DaJWffs;
                        xmlchild.Attributes.Append(xmlatt6);

                        XmlAttribute xmlatt7 = doc.CreateAttribute("DaJLen");
                        xmlatt7.InnerText = vItem.DaJLen;
                        xmlchild.Attributes.Append(xmlatt7);

                        XmlAttribute xmlatt8 = doc.CreateAttribute("Len");
                        xmlatt8.InnerText = vItem.Len.ToString();
                        xmlchild.Attributes.Append(xmlatt8);

                        XmlAttribute xmlatt9 = doc.CreateAttribute("TotalNum");
                        xmlatt9.InnerText = vItem.TotalNum.ToString();
                        xmlchild.Attributes.Append(xmlatt9);

                        XmlAttribute xmlatt10 = doc.CreateAttribute("Weight");
                        xmlatt10.InnerText = vItem.Weight.ToString();
                        xmlchild.Attributes.Append(xmlatt10);

                        XmlAttribute xmlatt11 = doc.CreateAttribute("DaJKind");
                        xmlatt11.InnerText = vItem.DaJKind;
                        xmlchild.Attributes.Append(xmlatt11);

                        XmlAttribute xmlatt12 = doc.CreateAttribute("Class");
                        xmlatt12.InnerText = vItem.Class;
                        xmlchild.Attributes.Append(xmlatt12);

                        XmlAttribute xmlatt13 = doc.CreateAttribute("IcoCode");
                        xmlatt13.InnerText = vItem.Code;
                        xmlchild.Attributes.Append(xmlatt13);

                        XmlAttribute xmlatt14 = doc.CreateAttribute("Doc");
                        xmlatt14.InnerText = vItem.Doc;
                        xmlchild.Attributes.Append(xmlatt14);

                        XmlAttribute xmlatt15 = doc.CreateAttribute("RowKind");
                        xmlatt15.InnerText = "J";
                        xmlchild.Attributes.Append(xmlatt15);

                        XmlAttribute xmlatt16 = doc.CreateAttribute("NumWffs");
                        xmlatt16.InnerText = vItem.NumWffs;
                        xmlchild.Attributes.Append(xmlatt16);

                        XmlAttribute xmlatt17 = doc.CreateAttribute("ID");
                        xmlatt17.InnerText = vItem.ID;
                        xmlchild.Attributes.Append(xmlatt17);

                        XmlAttribute xmlatt18 = doc.CreateAttribute("UserDaJCount");
                        xmlatt18.InnerText = vItem.UserDaJCount.ToString();
                        xmlchild.Attributes.Append(xmlatt18);

                        XmlAttribute xmlatt19 = doc.CreateAttribute("TagClass");
                        xmlatt19.InnerText = vItem.TagClass.ToString();
                        xmlchild.Attributes.Append(xmlatt19);

                        xmlele.AppendChild(xmlchild);
                    }
                }
            }
            //添加根节点下
            doc.AppendChild(xmlele);
            // Writes the file at p_fileName even when JPackages is empty.
            doc.Save(p_fileName);
        }
        /// <summary>
        /// Writes a SumJ row per summarised item with Dia above 0 and non-zero weight. Each row
        /// carries the class and rate names, the rate-and-diameter label, the net weight, the waste
        /// value and the waste weight.
        /// </summary>
        public void SaveSum(string p_fileName)
        {
            PE.Sys.clsSystemSetup vSys = new PE.Sys.clsSystemSetup();
            PE.Config.clsGangJClass n_vGJClass = new Config.clsGangJClass();
            PE.Config.clsGangJRate n_vRate = new Config.clsGangJRate();
            PE.Config.clsPartsKind n_vKind = new Config.clsPartsKind();
            PE.Config.clsGangJ n_GangJ = new Config.clsGangJ();
            //按报告格式要求统计，类别，级别，直径
            PE.GJ.clsJCollection n_Items = this.GetSumJCollection();

            XmlDocument doc = new XmlDocument();
            //创建根目录
            XmlElement xmlele = doc.CreateElement("SumJ");

            //添加节点
            for (int j = 0; j < n_Items.Count; j++)
            {
                PE.GJ.clsSingleJ vItem = n_Items[j];
                if (vItem.Dia > 0 && vItem.Weight != 0)
                {
                    XmlElement xmlchild = doc.CreateElement("Row");
                    XmlAttribute xmlatt1 = doc.CreateAttribute("Kind");
                    // Kind joins the class name and the rate name with no separator.
                    xmlatt1.InnerText = n_vGJClass.Name(vItem.Class) + n_vRate.Name(vItem.Rate);
                    xmlchild.Attributes.Append(xmlatt1);

                    XmlAttribute xmlatt2 = doc.CreateAttribute("Rate");
                    xmlatt2.InnerText = vSys.GetRateWithStr(vItem.Rate.ToUpper()) + vItem.Dia.ToString();
                    xmlchild.Attributes.Append(xmlatt2);

                    XmlAttribute xmlatt3 = doc.CreateAttribute("Weight1");
                    double n_Weight1 = Math.Round(vItem.Weight, 4);
                    xmlatt3.InnerText = n_Weight1.ToString();
                    xmlchild.Attributes.Append(xmlatt3);

                    //计算损耗
                    string n_vWasteRate = vItem.Rate;
                    // TagClass 1 items look up waste under the rate code "TJ" instead of their own
                    // rate.
                    if (vItem.TagClass == 1)//如果是螺纹棒钢，用暂估的损耗
                    {
                        n_vWasteRate = "TJ";
                    }

                    double n_Waste = n_GangJ.Waste(vItem.Dia.ToString(), n_vWasteRate, m_work.WorkInfo.Waste, n_vKind.GetGangJKind(vItem.Class));
                    XmlAttribute xmlatt4 = doc.CreateAttribute("Waste");
                    xmlatt4.InnerText = n_Waste.ToString();
                    xmlchild.Attributes.Append(xmlatt4);

                    XmlAttribute xmlatt5 = doc.CreateAttribute("Weight2");
                    // Waste weight is Weight times Waste divided by 1000, rounded to 4 places,
                    // e.g. 2000 with Waste 30 gives 60.
                    double n_Weight2 = Math.Round(vItem.Weight * n_Waste / 1000, 4);
                    xmlatt5.InnerText = n_Weight2.ToString();
                    xmlchild.Attributes.Append(xmlatt5);

                    xmlele.AppendChild(xmlchild);
                }
            }
            // If no row passes the filter, no file is written.
            if (xmlele.ChildNodes.Count > 0)
            {
                //添加根节点下
                doc.AppendChild(xmlele);
                doc.Save(p_fileName);
            }
        }
        #endregion 

    }

}
