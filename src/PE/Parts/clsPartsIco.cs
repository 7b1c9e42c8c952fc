/*
 * A drawable ico read from and written to XML attributes, which can reference sub-icos through a
 * comma-separated RefIco list and keep one copy per table row. SpanIcoList turns RefIco into fresh
 * clsIco entries in IcoList, and setting RefIco clears and rebuilds that list. Table rows live in
 * TableIcoList, which SwitchTableIco pads with clones on demand and which clones share by
 * reference.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Collections;
using PE.Para;
using PE.Ico;
using Ruler;
namespace PE.Parts
{
	/// <summary>
	/// 构件图元
	/// </summary>
	public class clsPartsIco :clsIco
	{
		#region 属性
		//构件系图元集合
		private ArrayList m_icoList;
		public ArrayList IcoList
		{
			get{return m_icoList;}
			set{m_icoList = value;}
		}
		/// <summary>
		/// 同一单元格不同图元
		/// </summary>
		public ArrayList TableIcoList
		{
			get{return m_tableIcoList;}
			set{m_tableIcoList = value;}
		}
		//构件系显示条件
		private string m_condition = "";
		public string Condition
		{
			get{return m_condition;}
			set{m_condition = value;}
		}

		/// <summary>
		/// 显示图元类型
		/// </summary>
		public string ShowKind
		{
			get{return m_showKind;}
			// Only "小图元" turns ShowSmallIco on; any other value turns it off.
			set
			{
				m_showKind = value;
				if(m_showKind=="小图元")ShowSmallIco=true;
                else ShowSmallIco = false;
			}
		}
                                                                                           
		//构件系图元中引用的图元,比如说拉筋中的弯钩图元就是引用弯钩样式1
		private string m_refIco = "";
		/// <summary>
		/// 图元中的子图元属性
		/// </summary>
		public string RefIco
		{
			get{return m_refIco;}
			// Entries added to IcoList directly are lost when RefIco is reassigned.
			set
			{
				m_refIco = value;
				m_icoList.Clear();

				SpanIcoList();
			}
		}
		//构件系图元类型，主要用来决定显示图元时候的处理方式，实际上只判断“独立图元”和非“独立图元”的两种情况
		private string m_icoKind = "独立图元";
		public string IcoKind
		{
			get{return m_icoKind;}
			set{m_icoKind = value;}
		}
		//构件系图元的标识，主要是用来给外部调用的
		private string m_icoKey = "";
		public string IcoKey
		{
			get{return m_icoKey;}
			set{m_icoKey = value;}
		}
        private string m_showKind = "小图元";
        private ArrayList m_tableIcoList = new ArrayList();// 同一单元格不同图元
        #endregion
        #region 初始化
        /// <summary>
        /// Absent attributes keep field defaults; ShowSmallIco is only ever set to true here.
        /// </summary>
        public clsPartsIco(XmlElement ele)
			:base(ele)
		{
			m_icoList = new ArrayList();
			if(ele.Attributes.GetNamedItem ("RefIco") != null)
			{
				m_refIco = ele.Attributes["RefIco"].InnerText;
				// m_icoList must exist before SpanIcoList runs.
				SpanIcoList();
			}

			if(ele.Attributes.GetNamedItem ("Condition") != null)
			{
				m_condition = ele.Attributes["Condition"].InnerText;
			}
			
			if(ele.Attributes.GetNamedItem ("IcoKind") != null)
			{
				m_icoKind = ele.Attributes["IcoKind"].InnerText;
			}
				
			if(ele.Attributes.GetNamedItem ("IcoKey") != null)
			{
				m_icoKey = ele.Attributes["IcoKey"].InnerText;
			}
			
			if(ele.Attributes.GetNamedItem ("ShowKind") != null)
			{
				m_showKind = ele.Attributes["ShowKind"].InnerText;
			}
			if(m_showKind=="小图元")ShowSmallIco=true;
		}
		public clsPartsIco(string Name)
			:base(Name)
		{
			m_icoList = new ArrayList();
			m_condition = "";
			m_refIco = "";
            m_showKind = "标准图元";
		}
        #endregion
        #region 构造图元
        //通过图元引用属性构造图元集合
        public void SpanIcoList()
		{
			string icoNames = m_refIco;
			string[] names = icoNames.Split(new char[]{','});//获得引用图元的数组
			for(int i=0;i<names.Length;i++)
			{
				if(names[i]!="")
				{
					clsIco ic = new clsIco(names[i]);//构造图元
					ic.ShowSmallIco = true;
					m_icoList.Add(ic);
                   
				}
			}
		}
		//pecking order 啄食，依次铺图元
		public void PeckIcoToTableIcoList(int p_tableRow)//牵引图元to 表格图元集合
		{
			if(p_tableRow<m_tableIcoList.Count)
			{
				m_tableIcoList[p_tableRow] = Clone();
			}
			else
			{
				for(int p = m_tableIcoList.Count;p <= p_tableRow;p++)
				{
					clsPartsIco zero_ico = Clone();
					m_tableIcoList.Add(zero_ico);
				}
			}
		}
        //改变图元
        //依显示行返回当前构件系图元
        public clsPartsIco SwitchTableIco(int p_tableRow)
        {
            if((p_tableRow>=m_tableIcoList.Count)||p_tableRow<0)
            {

                PeckIcoToTableIcoList(p_tableRow);
                clsPartsIco ic = (clsPartsIco)m_tableIcoList[p_tableRow];
                ic.ViewCell = ViewCell;
                return ic;
            }
            else
            {
                clsPartsIco ic = (clsPartsIco)m_tableIcoList[p_tableRow];
                ic.ViewCell = ViewCell;
                return ic;
            }
        }
		//依显示行添加图元
		public void AddTableIco(clsPartsIco p_pico)
		{
			TableIcoList.Add(p_pico);
		}
		//依显示行插入图元
		public void InsterTableIco(int p_tableRow)
		{
			m_tableIcoList.Insert(p_tableRow,this);
		}
		//依显示行删除图元
		public void DelTableIco(int p_tableRow)
		{
			m_tableIcoList.RemoveAt(p_tableRow);
		}
        #endregion
        #region 绘图功能
        /// <summary>
        /// Draws more.bmp at the bottom-left of ViewCell, then resets the transform to identity,
        /// dropping any transform the caller had set.
        /// </summary>
        public void DrawMoreButton(Graphics gs)
        {
            string btnPath = Project.clsPub.Path + "System\\Ico\\more.bmp";
            Image btnImage = new Bitmap(btnPath.Replace('\\','/'));
            gs.TranslateTransform(ViewCell.StartP.X, ViewCell.StartP.Y);
            gs.DrawImage(btnImage, 0, ViewCell.Height - btnImage.Height, btnImage.Width, btnImage.Height);
            gs.ResetTransform();
            btnImage.Dispose();
        }
        #endregion
        #region 获取元素
        //克隆当前图元
        public clsPartsIco Clone()
		{
			clsPartsIco ico = new clsPartsIco(Name);
			ico.ID = ID;
			ico.ViewCell.StartP =  ViewCell.StartP;
			ico.IcoKind = IcoKind;
			ico.Condition = Condition;
			ico.IcoKey = IcoKey;
			ico.IcoList = IcoList;
            ico.TableIcoList = TableIcoList;
			ico.RefIco = RefIco;
			ico.ShowKind = ShowKind;
			ico.ShowSmallIco = ShowSmallIco;
            for (int i = 0; i < ico.ParaList.Count; i++)
			{
				clsBasePara b1 = (clsBasePara)ico.ParaList[i];
				clsBasePara b2 = (clsBasePara)ParaList[i];
				b1.Value = b2.Value;
			}
			return ico;
		}
		//克隆当前图元
		public clsPartsIco Clone(string p_name)
		{
			clsPartsIco ico = new clsPartsIco(p_name);
			ico.ViewCell = ViewCell;
			ico.IcoKind = IcoKind;
			ico.Condition = Condition;
			ico.IcoKey = IcoKey;
			ico.IcoList = IcoList;
            ico.TableIcoList = TableIcoList;
			ico.RefIco = RefIco;
			ico.ID = ID;
			ico.ShowKind = ShowKind;
			ico.ShowSmallIco = ShowSmallIco;
            return ico;
		}
		/// <summary>
		/// Writes the five attributes the XML constructor reads, so a saved element loads back the
		/// same.
		/// </summary>
		public XmlElement GetIcoElement(XmlDocument doc)
		{
			XmlElement ele=base.GetIcoElement(doc);
			XmlAttribute att_1=doc.CreateAttribute("Condition");
			att_1.InnerText=m_condition;
			ele.Attributes.Append(att_1);

			XmlAttribute att_2=doc.CreateAttribute("RefIco");
			att_2.InnerText=m_refIco;
			ele.Attributes.Append(att_2);
				
			XmlAttribute att_3=doc.CreateAttribute("IcoKind");
			att_3.InnerText=m_icoKind;
			ele.Attributes.Append(att_3);
				
			XmlAttribute att_4=doc.CreateAttribute("IcoKey");
			att_4.InnerText=m_icoKey;
			ele.Attributes.Append(att_4);

			XmlAttribute att_5=doc.CreateAttribute("ShowKind");
			att_5.InnerText=m_showKind;
			ele.Attributes.Append(att_5);

            return ele;
        }
		//依行获得表格图元
		public clsPartsIco GetTableIco(int p_row)
		{
			if(p_row < TableIcoList.Count)
			{
				return (clsPartsIco)TableIcoList[p_row];
			}
			else
				return this;
		}
		#endregion
    }
}
