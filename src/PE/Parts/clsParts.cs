/*
 * Models one drawable component built from icons, main parameters and a table of other parameters.
 * Each constructor first reads a template XML from System\Parts\<name>.xml under clsPub.Path. The
 * constructors that take a saved file then apply that file's values through SwapValueByElement.
 * Drawing calls DynamicSwapIco first, so icon conditions are re-evaluated on every paint.
 * MouseMove sets the active icon, Click copies it into the selection, and SwapRefIco and the
 * parameter methods act on that selection. GetElement and SaveCake write the per-instance format
 * that SwapValueByElement reads back; Save writes the template format instead.
 */
using System;
using System.Collections;
using System.Data;

namespace PE.Parts
{
	/// <summary>
	/// 构件类
	/// </summary>
	public class clsParts
	{
		#region 内部变量
		private string m_name;					//构件名称
		/// <summary>
		/// Icons are drawn in list order, so a later entry paints over an earlier one. MouseMove
		/// also gives a later entry priority when icons overlap.
		/// </summary>
		private ArrayList m_icoList = new ArrayList();	//构件图元列表
		private ArrayList m_mainPara=new ArrayList();	//构件主参数列表
		/// <summary>
		/// When this list is non-empty, its last entry is the hidden RowID parameter added by
		/// AddOtherPara_RowID. Entry i maps to column "C"+i of m_table.
		/// </summary>
		private ArrayList m_otherPara = new ArrayList();//构件其它参数
		/// <summary>
		/// Holds one row per table line and one column per entry of m_otherPara. Because RowID is
		/// the last parameter, the last column holds the row ids.
		/// </summary>
		private DataTable m_table = new DataTable();	//其它参数表格VALUE值
		/// <summary>
		/// Tracks the highest row id seen. SwapValueByElement raises it, and GetElement writes it
		/// out as the MaxRowID attribute.
		/// </summary>
		private int m_MaxRowID = 0;						//构件包含的最大行值

		private int m_id = 0;							//构件ID
		/// <summary>
		/// This is the row index used by FitCondition, GetParaList(int) and the table-icon
		/// refreshes. SetParaValue only refreshes when the value is above 0.
		/// </summary>
		private int m_tableRow = 0;						//如果是表格参数,这个是代表其表格行数
		/// <summary>
		/// MouseMove resets this to null and then sets it to the icon under the cursor, if there is
		/// one.
		/// </summary>
		private clsPartsIco m_activeIco = null;			//激活的图元
		/// <summary>
		/// This is set only from m_activeIco in Click, or replaced by SwapRefIco. DelIco clears it.
		/// </summary>
		private clsPartsIco m_selectedIco = null;		//选择的图元
		private PE.Para.clsPara m_selectedPara = null;	//选择的参数
		
		//构件表格
		private PE.Component.clsPartsCell m_partsCell = null;   //构件的单元格
		
		//目录树路径
		private string m_parentDirTag = "";				//构件的目录名称路径标识
		private PE.Work.clsWork m_work = null;			//所挂接的工程!
		#endregion

		#region 外部属性
		public string Name
		{
			get{ return this.m_name;}
			set{this.m_name = value;}
		}
		public int ID
		{
			get{ return this.m_id;}
			set{this.m_id = value;}
		}
		/// <summary>
		/// Returns the live table, so any edit made through it changes this component's state
		/// directly.
		/// </summary>
		public DataTable Table
		{
			get{ return this.m_table;}
		}
		public clsPartsIco ActiveIco
		{
			get{ return this.m_activeIco;}
		}
		public clsPartsIco SelectedIco
		{
			get{ return this.m_selectedIco;}
		}
		public ArrayList IcoList
		{
			get{ return this.m_icoList;}
			// Replacing the list does not touch m_activeIco or m_selectedIco. Either may still
			// point to icons from the old list.
			set{this.m_icoList = value;}
		}
		public PE.Para.clsPara SelectedPara
		{
			get{ return this.m_selectedPara;}
			set{this.m_selectedPara = value;}
		}
		public ArrayList MainPara
		{
			get{ return this.m_mainPara;}
			set{this.m_mainPara = value;}
		}
		public ArrayList OtherPara
		{
			get{ return this.m_otherPara;}
			set{this.m_otherPara = value;}
		}
		public int TableRow
		{
			get{ return this.m_tableRow;}
			set{this.m_tableRow = value;}
		}
		public PE.Component.clsPartsCell PartsCell
		{
			get{ return this.m_partsCell;}
		}
		public string ParentDirTag
		{
			get{ return this.m_parentDirTag;}
			set{this.m_parentDirTag = value;}
		}
		public PE.Work.clsWork Work
		{
			get{ return this.m_work;}
			set
			{
				// After the work is set, each main parameter whose value is empty is filled from
				// the work's parameter of the same name. Values that already exist are kept. The
				// loop casts every main parameter to clsTablePara.
				m_work = value;
				//如果设置的工程参数没有值，填充其工程参数值
				for(int i = 0; i < this.m_mainPara.Count; i++)
				{
					// Only empty values are filled, and only at the time the work is assigned. A
					// later change to the work's parameter does not flow back into this component.
					PE.Para.clsTablePara p=(PE.Para.clsTablePara)this.m_mainPara[i];
					if(p.Value==""&&m_work!=null)
					{
						p.Value=m_work.GetWorkParaValue(p.Name);
					}
				}
			}
		}
		public int MaxRowID
		{
			get{ return this.m_MaxRowID;}
			set{ this.m_MaxRowID = value;}
		}
		public System.Drawing.Image Img
		{
			get
			{
				//按图元列表中的最大ico宽度和高度来
				int w=30,h=30;
				// The image size is the largest icon width and the largest icon height, with a
				// floor of 30. For example, icons of 20x50 and 80x10 give an 80x50 image.
				for(int i = 0; i < IcoList.Count; i++)
				{
					PE.Ico.clsIco ilst = (PE.Ico.clsIco)IcoList[i];
					if(ilst.Width>w) w = ilst.Width;
					if(ilst.Height>h) h = ilst.Height;
				}
				//创建图像并设置宽度和高度
				System.Drawing.Image img=new System.Drawing.Bitmap(w,h);
				System.Drawing.Graphics gs=System.Drawing.Graphics.FromImage(img);
				//设置背景色
				gs.Clear(System.Drawing.Color.White);
				//显示绘制
				this.Draw(gs);
				return img;
			}
		}
		#endregion

		#region 构造: 内建构件
		/// <summary>
		/// 内建构件基础模块
		/// </summary>
		/// <param name="Name"></param>
		public clsParts(string Name, PE.Component.clsPartsCell p_partsCell)
		{
			// Loads only the template. If the template file is missing, the icon and parameter
			// lists stay empty and the table has no columns.
			this.m_partsCell = p_partsCell;
			this.m_name = Name;
			//取得该构件类的图元类别
			string p=Project.clsPub.Path  + @"System\Parts\" + m_name + ".xml";
			if(System.IO.File.Exists(p))
			{
				System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
				xml.XmlResolver = null;
				xml.Load(p); 
				// Every child of the root must be an element, because each one is cast to
				// XmlElement. Children named other than ProjectIco, MainPara or OtherPara are
				// ignored.
				foreach(object o in xml.DocumentElement.ChildNodes)
				{
					System.Xml.XmlElement ele = (System.Xml.XmlElement)o;
					if(ele.Name == "ProjectIco")
					{
						clsPartsIco pi=new clsPartsIco(ele); 
						m_icoList.Add(pi);
					}
					else if(ele.Name == "MainPara")
					{
						FillElementToParaArrayList(ele,m_mainPara); 
					}
					else if(ele.Name == "OtherPara")
					{
						FillElementToParaArrayList(ele,m_otherPara); 
					}
				}
				//表格参数的开始位置的保存
				AddOtherPara_RowID();
				//初始化 表格
				this.m_table.Columns.Clear(); 
				// Runs after RowID has been appended, so the table gets one more column than the
				// template defines. For example, three OtherPara entries give columns C0 to C3,
				// and C3 holds the row ids.
				for(int i = 0; i < this.m_otherPara.Count; i++)
				{
					this.m_table.Columns.Add("C" + i.ToString());
				}
			}
		}
		/// <summary>
		/// Appends a RowID parameter with zero width and centred alignment, but only when other
		/// parameters exist. Callers rely on it being last: Save leaves it out, SetupOtherPara
		/// removes and re-adds it, and the row-id pass in SwapValueByElement reads the last column.
		/// </summary>
		private void AddOtherPara_RowID()
		{  
			if(m_otherPara.Count>0)
			{
				PE.Para.clsTablePara p=new PE.Para.clsTablePara();
				p.Name="RowID";
				p.Width=0;
				p.Value="";
				p.Caption="";
				p.RefValue="";
				p.ParaClass="";
				p.ParaKind="";
				p.Align="居中";
				m_otherPara.Add(p);
			}
		}
		#endregion

		#region 构造: 基本构件
		/// <summary>
		/// 基本构件
		/// </summary>
		/// <param name="Name">构件名称</param>
		/// <param name="p_savePath">保存的路径</param>
		/// <param name="p_ID">构件的ID 存为文件名</param>
		public clsParts(string Name, PE.Component.clsPartsCell p_partsCell,string p_savePath, int p_ID):this(Name,p_partsCell)
   		{
   			//把xml里面的值填充内存中
			string p=p_savePath+p_ID.ToString()+".xml";
			// The chained constructor has already loaded the template, so the saved values are
			// laid over it. The path is p_savePath joined directly to the ID, so p_savePath must
			// end with a separator.
			if(System.IO.File.Exists(p))
			{
				System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
				xml.XmlResolver = null;
				// Any exception while loading or applying the file is swallowed. Whatever was
				// filled before the failure stays in place, and the ID is still set.
				try
				{
					xml.Load(p); 
					if(xml.ChildNodes.Count>0)
					{
						// Both attributes are read from the document's first top-level node, which
						// is the Parts element written by GetElement.
						if(xml.ChildNodes[0].Attributes["ParentDirTag"]!=null)
						{
							m_parentDirTag=xml.ChildNodes[0].Attributes["ParentDirTag"].InnerText; 
						}
						if(xml.ChildNodes[0].Attributes["MaxRowID"]!=null)
						{
							m_MaxRowID=Project.clsPub.ToInt(xml.ChildNodes[0].Attributes["MaxRowID"].InnerText);
						}
					} 
					SwapValueByElement(xml.DocumentElement);
				}
				catch{}
			}
   			// The ID is set whether or not the saved file existed.
   			this.ID=p_ID;
   		}	
		/// <summary>
		/// Passes a null cell, so DynamicSwapIco never calls a cell refresh for a component built
		/// this way.
		/// </summary>
		public clsParts(string Name, string p_savePath, int p_ID):this(Name,null, p_savePath, p_ID)
		{
		}

		#endregion

		#region 构造: 楼梯构件
		/// <summary>
		/// 楼梯构件
		/// </summary>
		/// <param name="p_savePath">保存的路径</param>
		/// <param name="p_ID">构件的ID 存为文件名</param>
		public clsParts(string p_savePath, int p_ID)
		{
			//把xml里面的值填充内存中
			string p=p_savePath+p_ID.ToString()+".xml";
			// The component name comes from the saved file itself, so the file is read first to
			// find which template to load. There is no try/catch here, so load errors reach the
			// caller. If the file is missing, only the ID is set.
			if(System.IO.File.Exists(p))
			{
				System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
				xml.XmlResolver = null;
				xml.Load(p); 
				string name="";
				if(xml.ChildNodes.Count>0)
				{
					if(xml.ChildNodes[0].Attributes["Name"]!= null )
					{
						name = xml.ChildNodes[0].Attributes["Name"].InnerText; 
					}
					if(xml.ChildNodes[0].Attributes["ParentDirTag"]!=null)
					{
						m_parentDirTag=xml.ChildNodes[0].Attributes["ParentDirTag"].InnerText; 
					}
					if(xml.ChildNodes[0].Attributes["MaxRowID"]!=null)
					{
						m_MaxRowID=Project.clsPub.ToInt(xml.ChildNodes[0].Attributes["MaxRowID"].InnerText);
					}
				}
				// With no cell attached, icon swaps made by DynamicSwapIco trigger no refresh.
				this.m_partsCell = null;
				this.m_name=name;
				string BasePath=Project.clsPub.Path  + @"System\Parts\" + m_name + ".xml";
				// If the named template is missing, icons and parameters stay empty.
				// SwapValueByElement then has nothing to match against.
				if(System.IO.File.Exists(BasePath))
				{
					xml = new System.Xml.XmlDocument();
					xml.XmlResolver = null;
					xml.Load(BasePath); 
					foreach(object o in xml.DocumentElement.ChildNodes)
					{
						System.Xml.XmlElement ele = (System.Xml.XmlElement)o;
						if(ele.Name == "ProjectIco")
						{
							clsPartsIco pi=new clsPartsIco(ele); 
							m_icoList.Add(pi);
						}
						else if(ele.Name == "MainPara")
						{
							FillElementToParaArrayList(ele,m_mainPara); 
						}
						else if(ele.Name == "OtherPara")
						{
							FillElementToParaArrayList(ele,m_otherPara); 
						}
					}
					//表格参数的开始位置的保存
					AddOtherPara_RowID();
					//初始化 表格
					this.m_table.Columns.Clear(); 
					for(int i = 0; i < this.m_otherPara.Count; i++)
					{
						this.m_table.Columns.Add("C" + i.ToString());
					}
				}
				// The xml variable was reused for the template, so the saved file is parsed again
				// before its values are applied.
				xml = new System.Xml.XmlDocument();
				xml.XmlResolver = null;
				xml.Load(p); 
				if(xml.ChildNodes.Count>0)
				{
					if(xml.ChildNodes[0].Attributes["ParentDirTag"]!=null)
					{
						m_parentDirTag=xml.ChildNodes[0].Attributes["ParentDirTag"].InnerText; 
					}
					if(xml.ChildNodes[0].Attributes["MaxRowID"]!=null)
					{
						m_MaxRowID=Project.clsPub.ToInt(xml.ChildNodes[0].Attributes["MaxRowID"].InnerText);
					}
				}
				SwapValueByElement(xml.DocumentElement);
			}
			this.ID=p_ID;
		}	
		#endregion
		
		#region 构造: 楼梯文件构件
		/// <summary>
		/// 直接从楼梯文件中构建内建构件
		/// </summary>
		/// <param name="p_fileName">构件文件名</param>
		public clsParts(string p_fileName)
		{
			// Works like the saved-file constructor above, except that it takes a full file path.
			// The ID is always 0.
			string p=p_fileName;
			//把xml里面的值填充内存中
			if(System.IO.File.Exists(p))
			{
				System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
				xml.XmlResolver = null;
				xml.Load(p); 
				string name="";
				if(xml.ChildNodes.Count>0)
				{
					if(xml.ChildNodes[0].Attributes["Name"]!= null )
					{
						name = xml.ChildNodes[0].Attributes["Name"].InnerText; 
					}
					if(xml.ChildNodes[0].Attributes["ParentDirTag"]!=null)
					{
						m_parentDirTag=xml.ChildNodes[0].Attributes["ParentDirTag"].InnerText; 
					}
					if(xml.ChildNodes[0].Attributes["MaxRowID"]!=null)
					{
						m_MaxRowID=Project.clsPub.ToInt(xml.ChildNodes[0].Attributes["MaxRowID"].InnerText);
					}
				}
				this.m_partsCell = null;
				this.m_name=name;
				string BasePath=Project.clsPub.Path  + @"System\Parts\" + m_name + ".xml";
				if(System.IO.File.Exists(BasePath))
				{
					xml = new System.Xml.XmlDocument();
					xml.XmlResolver = null;
					xml.Load(BasePath); 
					foreach(object o in xml.DocumentElement.ChildNodes)
					{
						System.Xml.XmlElement ele = (System.Xml.XmlElement)o;
						if(ele.Name == "ProjectIco")
						{
							clsPartsIco pi=new clsPartsIco(ele); 
							m_icoList.Add(pi);
						}
						else if(ele.Name == "MainPara")
						{
							FillElementToParaArrayList(ele,m_mainPara); 
						}
						else if(ele.Name == "OtherPara")
						{
							FillElementToParaArrayList(ele,m_otherPara); 
						}
					}
					//表格参数的开始位置的保存
					AddOtherPara_RowID();
					//初始化 表格
					this.m_table.Columns.Clear(); 
					for(int i = 0; i < this.m_otherPara.Count; i++)
					{
						this.m_table.Columns.Add("C" + i.ToString());
					}
				}
				// The saved file is parsed a second time because the variable now holds the
				// template document.
				xml = new System.Xml.XmlDocument();
				xml.XmlResolver = null;
				xml.Load(p); 
				if(xml.ChildNodes.Count>0)
				{
					if(xml.ChildNodes[0].Attributes["ParentDirTag"]!=null)
					{
						m_parentDirTag=xml.ChildNodes[0].Attributes["ParentDirTag"].InnerText; 
					}
					if(xml.ChildNodes[0].Attributes["MaxRowID"]!=null)
					{
						m_MaxRowID=Project.clsPub.ToInt(xml.ChildNodes[0].Attributes["MaxRowID"].InnerText);
					}
				}
				SwapValueByElement(xml.DocumentElement);
			}
			// The ID is 0 whether or not the file existed. SaveCake() would therefore write to
			// "0.xml" under the work's save path.
			this.ID=0;
		}	
		#endregion

		#region 读数据: 转换XML中的值到内存
		/// <summary>
		/// 根据XmlElement来对图元和参数复制
		/// </summary>
		/// <param name="p_ele"></param>
		public void SwapValueByElement(System.Xml.XmlElement p_ele)
		{
			//表格的值 图元 pi.TableIcoList.Count
			foreach(object o in p_ele.ChildNodes)
			{
				// This first pass handles only the first "Ico" element. Each child needs ID and
				// Name attributes. An ID match can replace the icon through Clone and can add
				// nested table icons. A Name match, used only when no ID matches, applies only
				// Clone and ignores nested children.
				System.Xml.XmlElement ele=(System.Xml.XmlElement)o;
				if(ele.Name == "Ico")
				{
					foreach(object oo in ele.ChildNodes)
					{
						System.Xml.XmlElement iev=(System.Xml.XmlElement)oo;
						string ID = iev.Attributes["ID"].InnerText.ToString();
						bool isChange=false;
						for(int i = 0; i < m_icoList.Count; i++)
						{
							clsPartsIco pi = (clsPartsIco)m_icoList[i];
							// IDs are compared as text, so the saved ID must be written exactly as
							// pi.ID.ToString() produces it.
							if(ID == pi.ID.ToString())
							{
								string name = iev.Attributes["Name"].InnerText.ToString();
								if(iev.Attributes["Clone"] != null)
								{
									string p = iev.Attributes["Clone"].InnerText.ToString();
									pi = pi.Clone(p);
									m_icoList[i] = pi;
								}
								if(iev.ChildNodes.Count>0)
								{
									// Nested clones are taken from pi after any top-level Clone,
									// so they come from the replacement icon. They are added to
									// that icon's table list.
									foreach(object ov in iev.ChildNodes)
									{
										System.Xml.XmlElement iec=(System.Xml.XmlElement)ov;
										if(iec.Attributes["Clone"] != null)
										{
											string p = iec.Attributes["Clone"].InnerText;
											clsPartsIco pi_s = pi.Clone(p);
											pi.AddTableIco(pi_s);
										}
									}
								}
								isChange = true;
								break;
							}
						}
						if(!isChange)
						{
							string ico = iev.Attributes["Name"].InnerText.ToString();
							for(int i = 0; i < m_icoList.Count; i++)
							{
								clsPartsIco pi = (clsPartsIco)m_icoList[i];
								if(ico == pi.Name.ToString())
								{
									if(iev.Attributes["Clone"] != null)
									{
										string p = iev.Attributes["Clone"].InnerText.ToString();
										pi = pi.Clone(p);
										m_icoList[i] = pi;
									}
									break;
								}
							}
						}
					}
					// Any later "Ico" elements in the same parent are ignored.
					break;
				}
			}
			// For each main parameter, the first Para element with the same Name supplies the
			// value and is then removed from p_ele. With two main parameters both named A and
			// elements A=1 then A=2, the first gets 1 and the second gets 2. The caller's element
			// is changed by this step.
			System.Collections.ArrayList al=this.GetParaList();
			for(int i = 0;i < al.Count;i++)
			{
				PE.Para.clsBasePara p=(PE.Para.clsBasePara)al[i];
				foreach(object o in p_ele.ChildNodes)
				{
					System.Xml.XmlElement ele=(System.Xml.XmlElement)o;
					if(ele.Name == "Para")
					{ 
						if(ele.Attributes["Name"].InnerText.ToString()==p.Name)
						{
							p.Value=ele.Attributes["Value"].InnerText.ToString();
							p_ele.RemoveChild(ele);
							break;
						}
					} 
				}
			}
			// Rebuilds the table from ParaArray elements. For each other parameter j, a matching
			// element fills column Cj from row 0 downward and adds rows as needed. If C0 has three
			// values and C1 has two, there are three rows and row 2's C1 stays DBNull.
			this.m_table.Rows.Clear();
			for(int j=0;j<this.m_otherPara.Count;j++)
			{
				PE.Para.clsTablePara p=(PE.Para.clsTablePara)this.m_otherPara[j];
				foreach(object o in p_ele.ChildNodes)
				{
					System.Xml.XmlElement ele = (System.Xml.XmlElement)o;
    				if(ele.Name == "ParaArray")
					{   
						if(ele.Attributes["Name"].InnerText.ToString() == p.Name)
						{
							if(ele.Attributes["Width"] != null )
							{
								// A Width attribute replaces the template width only when it
								// converts to a value above 0.
								if(Project.clsPub.ToInt(ele.Attributes["Width"].InnerText)>0)
								{
									p.Width = Project.clsPub.ToInt(ele.Attributes["Width"].InnerText);
								}	
							}
							int i=0;
							foreach(object oo in ele.ChildNodes)
							{
								System.Xml.XmlElement ele2=(System.Xml.XmlElement)oo;
								if(i>=this.m_table.Rows.Count)
								{
									DataRow dr = this.m_table.NewRow();
									m_table.Rows.Add(dr);
								}
								m_table.Rows[i]["C"+j.ToString()]=ele2.Attributes["Value"].InnerText.ToString();
								i++;
							}
						}
					}
				}
			}
			//如果没有值那么对值进行设置
			for(int i = 0;i<m_table.Rows.Count;i++)
			{
				// The last column is RowID. A row whose id converts to 0 gets its 1-based
				// position. For example, ids "", "7", "" become 1, 7 and 3, and m_MaxRowID becomes
				// at least 7.
				int ir=Project.clsPub.ToInt(m_table.Rows[i][m_table.Columns.Count-1]);
				if(ir==0)
				{
					ir=i+1;
					m_table.Rows[i][m_table.Columns.Count-1]=ir;
				}
				if(ir>m_MaxRowID)
				{
					m_MaxRowID=ir;
				}
			} 
		}
		#endregion 
		
		#region 绘制
		/// <summary>
		/// 外部图形全体绘制
		/// </summary>
		/// <param name="gs"></param>
		public void Draw(System.Drawing.Graphics gs)
		{
			// Conditions are re-evaluated before each paint, so the icon list may be replaced
			// here.
			DynamicSwapIco();
			//绘制到内存中
			System.Drawing.Image img = new System.Drawing.Bitmap(1200,1200);
			System.Drawing.Graphics p = System.Drawing.Graphics.FromImage(img);
			p.Clear(System.Drawing.Color.White);
			for(int i = 0; i < m_icoList.Count; i++)
			{
				PE.Parts.clsPartsIco pi = (PE.Parts.clsPartsIco)m_icoList[i];
				pi.Draw(p);
			}
			// The active icon gets a gray border only when its RefIco is non-empty.
			if(m_activeIco != null && m_activeIco.RefIco != "")
			{
				m_activeIco.DrawBorder(p, new System.Drawing.Pen(System.Drawing.Color.Gray, 2));
			}
			gs.DrawImage(img, 0, 0);
			p.Dispose();
			img.Dispose();
		}
		#endregion

		#region 修改参数值
		/// <summary>
		/// 设置 参数的值
		/// </summary>
		/// <param name="p_value">构件选择值</param>
		public void SetParaValue(string p_value)
		{
			// Requires a selected parameter, set by Click or GetNextPara, whose ParentIco is a
			// clsPartsIco. When m_tableRow is 0 the table icon is not re-picked.
			this.m_selectedPara.Value = p_value;
			clsPartsIco p = (clsPartsIco)this.m_selectedPara.ParentIco;

			//如果是表格图元那么重新刷新一次
			if(p.IcoKind == "表格图元" && this.m_tableRow>0)
			{
				p.PeckIcoToTableIcoList(this.m_tableRow);
			}
		}
		public void SetMainParaValue(System.Collections.ArrayList p_lst)
		{
			// For each main parameter, every same-named entry in p_lst is applied in turn, so the
			// last match wins. Main parameters with no match keep their value.
			for(int j = 0; j < this.MainPara.Count; j++)
			{
				PE.Para.clsBasePara p = (PE.Para.clsBasePara)this.MainPara[j];
				for(int i = 0; i < p_lst.Count;i++)
				{
					PE.Para.clsBasePara pp = (PE.Para.clsBasePara)p_lst[i];
					if(p.Name==pp.Name)
					{
						p.Value=pp.Value;
					}
				}
			}
		}
		public void SetMainParaValue(string p_name,string p_value)
		{
			// Every main parameter with that name is set, not just the first.
			for(int j = 0; j < this.MainPara.Count; j++)
			{
				PE.Para.clsBasePara p = (PE.Para.clsBasePara)this.MainPara[j];
				if(p.Name==p_name)
				{
					p.Value=p_value;
				}
			}
		}
		/// <summary>
		/// 增加新的表格参数行
		/// </summary>
		/// <param name="p_lst"></param>
		public void AddNewOtherParaRow(System.Collections.ArrayList p_lst)
		{
			// Cells are filled by matching names against m_otherPara. Columns with no match,
			// including RowID unless p_lst supplies it, stay DBNull. m_MaxRowID is not changed
			// here. The row goes to the end of the table.
			DataRow dr=this.m_table.NewRow();
			for(int j = 0; j < this.m_otherPara.Count; j++)
			{
				PE.Para.clsBasePara p = (PE.Para.clsBasePara)this.m_otherPara[j];
				for(int i = 0; i < p_lst.Count;i++)
				{
					PE.Para.clsBasePara pp = (PE.Para.clsBasePara)p_lst[i];
					if(p.Name==pp.Name)
					{
						dr["C"+(j.ToString())]=pp.Value;
					}
				}
			}
			m_table.Rows.Add(dr);
		}
		#endregion

		#region 刷新
		/// <summary>
		/// 刷新构件
		/// </summary>
		public void RefreshActiveTableIco()
		{
			// Only the active icon is refreshed, using the current TableRow.
			if(this.ActiveIco != null && this.ActiveIco.IcoKind == "表格图元")
			{
				//撮表格上的行重新对图元列表赋值
				this.ActiveIco.PeckIcoToTableIcoList(this.TableRow);
			} 
		}
		#endregion

		#region  行插入、删除
		/// <summary>
		/// 插入图元中的行
		/// </summary>
		/// <param name="p_row"></param>
		public void TableAddRow(int p_row)
		{
			//插入部分
			for(int i = 0; i < IcoList.Count; i++)
			{
				// Every 表格图元 icon gets the row inserted. m_table itself is not changed.
				clsPartsIco pi = (clsPartsIco)IcoList[i];
				if(pi.IcoKind == "表格图元")
				{       
					pi.InsterTableIco(p_row);
				}
			}
		}
		/// <summary>
		/// 删除图元中的行
		/// </summary>
		/// <param name="p_row"></param>
		public void TableDelRow(int p_row)
		{
			//删除部分
			for(int i = 0; i < IcoList.Count; i++)
			{
				// Removes the row from every 表格图元 icon, but not from m_table.
				clsPartsIco pi = (clsPartsIco)IcoList[i];
				if(pi.IcoKind == "表格图元")
				{       
					pi.DelTableIco(p_row);
				}
			}
		}
        #endregion

		#region 构件点击和鼠标移动事件
		/// <summary>
		/// 构件单击
		/// </summary>
		/// <param name="gs"></param>
		public void Click(System.Drawing.Graphics gs)
		{
			// Does nothing when the cursor is over no icon, so the previous selection stays.
			if(m_activeIco != null)
			{
				//设置选择参数为当前图元
				this.m_selectedIco = m_activeIco;
				m_activeIco.SelectPara();
				this.m_selectedPara=m_activeIco.SelectedPara; 
			}
		}
		/// <summary>
        /// 交换图元
		/// </summary>
		public void SwapRefIco()
		{
			// If RefIco is 板集, the replacement comes from frmSelectB. Otherwise it comes from
			// frmSelectIco, which lists the icon's own sub-icons, and needs at least one of them.
			// In both cases the icon is swapped in place and SaveCake persists the change, but
			// only when Work is set.
			if(this.m_selectedIco==null) return;
			if(this.m_selectedIco.RefIco=="板集")
			{
   				PE.Form.frmSelectB fb=new PE.Form.frmSelectB();
				System.Windows.Forms.DialogResult dlr=fb.ShowDialog();
				if(dlr==System.Windows.Forms.DialogResult.OK)
				{
					for(int i=0;i<m_icoList.Count;i++)
					{
						clsPartsIco pi=(clsPartsIco)m_icoList[i];
						// Finds the icon's slot by Equals. If it is no longer in m_icoList,
						// nothing is replaced or saved.
						if(pi.Equals(this.m_selectedIco))
						{
							this.m_selectedIco = this.m_selectedIco.Clone(fb.ToString());
							m_icoList[i]=this.m_selectedIco;
							SaveCake();
							break;
						}
					} 
				}
			} 
			else
			{
				if(m_selectedIco.IcoList.Count>0)
				{
					PE.Form.frmSelectIco fb=new PE.Form.frmSelectIco();
					fb.IcoList = m_selectedIco.IcoList;
					System.Windows.Forms.DialogResult dlr=fb.ShowDialog();
					if(dlr==System.Windows.Forms.DialogResult.OK && fb.SelectedIco != null)
					{
						for(int i=0;i<m_icoList.Count;i++)
						{
							clsPartsIco pi=(clsPartsIco)m_icoList[i];
							if(pi.Equals(this.m_selectedIco))
							{
								this.m_selectedIco = this.m_selectedIco.Clone(fb.SelectedIco.Name);
								m_icoList[i]=this.m_selectedIco;
								SaveCake();
								break;
							}
						} 
					} 
				}
			}
		}
		/// <summary>
		/// 鼠标移动事件
		/// </summary>
		/// <param name="gs">绘图</param>
		/// <param name="x">监测移动的X坐标</param>
		/// <param name="y">监测移动的Y坐标</param>
		public void MouseMove(System.Drawing.Graphics gs, int x, int y)
		{
			// The loop does not stop at the first hit, so with overlapping icons the last in list
			// order wins. That is the same icon Draw paints on top.
			this.m_activeIco = null;
			for(int i = 0; i < IcoList.Count; i++)
			{
				clsPartsIco pi = (clsPartsIco)IcoList[i];
				if(pi.Contains(x, y)) 
				{
					this.m_activeIco = pi;
				}
			}
			if(m_activeIco != null)
			{
				// A full redraw happens only when the icon is not showing its small form and
				// ActivedPara reports a change.
				if(!m_activeIco.ShowSmallIco)
				{
					//激活的参数不依赖重新绘制
					if(m_activeIco.ActivedPara(gs, x, y))
					{
						Draw(gs);
					}
				}
			}
		}
		#endregion
		#region 增加、修改、删除、确定
		/// <summary>
		/// 添加图元
		/// </summary>
		/// <param name="Name"></param>
		public void AddIco(string Name)
		{
			// The new ID is the largest existing ID plus one. IDs 1, 4 and 2 give 5, and an empty
			// list gives 1. The local m_id shadows the field, so this.m_id is unchanged.
			clsPartsIco pi = new clsPartsIco(Name);  
			int m_id = 0;
			for(int i = 0; i < m_icoList.Count; i++)
			{
				clsPartsIco ii = (clsPartsIco)m_icoList[i];
				if(ii.ID>m_id) m_id=ii.ID;
			}
			pi.ID=m_id+1;
			m_icoList.Add(pi);
		}
		/// <summary>
		/// 删除选择图元
		/// </summary>
		public void DelIco ()
		{
			if(m_selectedIco != null) 
			{
				// The icon is removed by Equals. m_activeIco keeps whatever it held until the next
				// MouseMove.
				m_icoList.Remove(m_selectedIco);
				m_selectedIco=null;
			}
		}
		#endregion

		#region 参数的处理
		/// <summary>
		/// 设置焦点下一个参数
		/// </summary>
		/// <returns></returns>
		public PE.Para.clsPara GetNextPara()
		{
			// Requires a selected parameter. When the next parameter has TabIndex 1, the selection
			// jumps to the first parameter of the following icon, wrapping to the first icon. The
			// method still returns p, not the parameter that was selected.
			PE.Para.clsPara p=this.m_selectedPara.ParentIco.GetNextPara();
			if ( p!=null )
			{  
				this.m_selectedPara=p; 
				//如果是表格入口那么就要进行表格的定位
				if(p.TabIndex == 1)
				{ //这里一定要判断下一个图元是哪一个 
					// With icons [A, B, C] and the parameter in C, index 2 equals Count-1, so d is
					// A. If the icon is not in the list, IndexOf gives -1 and d is also the first
					// icon.
					int index=m_icoList.IndexOf(this.m_selectedPara.ParentIco);
					PE.Ico.clsIco d;
					if(index<m_icoList.Count-1)
						d = (PE.Ico.clsIco)m_icoList[index+1];
					else
						d = (PE.Ico.clsIco)m_icoList[0];

					PE.Para.clsPara pp = d.GetFirstPara();
					if(pp!=null)
					{
						m_selectedPara=pp;
					}
				} 
				return p;
			} 
			return null; 
			
		}
		/// <summary>
		/// 设置焦点前一个参数
		/// </summary>
		/// <returns></returns>
		public PE.Para.clsPara GetBeforePara()
		{ 
			// Unlike GetNextPara, there is no jump between icons. A null result leaves the
			// selection unchanged.
			PE.Para.clsPara p=this.m_selectedPara.ParentIco.GetBeforePara();
			if ( p!=null )
			{  
				this.m_selectedPara=p;
				return p;
			} 
			return null; 
		}  
		/// <summary>
		/// 取主参数或其它参数的列表
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList GetParaList()
		{
			// Returns a new list holding the same parameter objects. Adding to it leaves
			// m_mainPara alone, but changing a Value changes the component.
			System.Collections.ArrayList al=new System.Collections.ArrayList();
			for(int i = 0; i < m_mainPara.Count; i++)
			{
				PE.Para.clsBasePara p=(PE.Para.clsBasePara)this.m_mainPara[i]; 
				al.Add(p);
			}
			return al;
		}
		public System.Collections.ArrayList GetParaList(int p_tableRow)
		{
			System.Collections.ArrayList al=this.GetParaList();

			// Writes the chosen row's cell text into the shared other-parameter objects before
			// adding them, so their Value reflects the last row asked for. A row out of range
			// returns main parameters only.
			if(p_tableRow>=0 && p_tableRow<m_table.Rows.Count)
			{
				for(int i = 0;i<m_otherPara.Count;i++)
				{
					PE.Para.clsBasePara p=(PE.Para.clsBasePara)this.m_otherPara[i];
					p.Value = m_table.Rows[p_tableRow]["C"+i.ToString()].ToString();
					al.Add(p);
				}
			}
			return al;
		}
		#endregion

		#region 根据条件进行动态的图元调节
		/// <summary>
		/// 根据条件进行动态的图元调节
		/// </summary>
		public void DynamicSwapIco()
		{
			// The Condition format is "{test}IconName" segments separated by ';'. In each segment,
			// the last '{' and the last '}' mark the test. If the test passes and the icon after
			// it differs from the current name, the icon is cloned into that name. Only the first
			// such swap per icon is made.
			bool ischange=false;
			for(int i=0;i<this.m_icoList.Count;i++)
			{
				clsPartsIco pi=(clsPartsIco)m_icoList[i];
				string con = pi.Condition;
				string swapIco="";
				if(con!="")
				{
					string[] c_s = con.Split(';');
					foreach(string c_s_s in c_s)
					{
						// Without both braces, or with '}' before '{', i1 is not above i0 and the
						// segment is skipped.
						int i0=0,i1=0;
						string f_c="";
						for(int j=0;j<c_s_s.Length;j++)
						{
							if(c_s_s.Substring(j,1) == "{")
							{
								i0 = j;
							}
							else if(c_s_s.Substring(j,1) == "}")
							{
								i1 = j;
							}
						}
						if(i1>i0)
						{
							f_c = c_s_s.Substring(i0+1,i1-i0-1);
							if(this.FitCondition(f_c))
							{
								// swapIco is not cleared between segments. Once a passing test
								// names the current icon, later failing segments cause no swap.
								// With "{PartsKind=A}X;{PartsKind=B}Y", PartsKind B and current
								// icon X, the icon becomes Y.
								swapIco = c_s_s.Substring(i1+1);
							}
							if(swapIco != "" && swapIco != pi.Name)
							{
								pi = pi.Clone(swapIco);
								if(pi.IcoKind == "表格图元")
								{
									pi.PeckIcoToTableIcoList(this.m_tableRow);
								}
								// The replacement's own Condition is not evaluated again in this
								// pass.
								this.m_icoList[i] = pi;
								ischange =true;
								break;
							}
						}
					}
				}
			}
			//如果有改变过则刷新为表格!
			if(ischange && this.m_partsCell!=null )
				m_partsCell.Refresh();
		}
		/// <summary>
		/// 是否符合条件 p_condition 实例----PartsKind=算杆柱箍筋1,PartsKind=算梁板柱箍筋1,ParaList=计算书&设计接驳器,WorkNumSetup=Pmain==0&&Pvice==0
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		private bool FitCondition(string condition)
		{
			// Terms separated by ',' must each be name=value. A term not splitting into exactly
			// two parts is skipped, so "Pmain==0" never counts. The first parameter with that name
			// decides by exact text compare, and a name not found counts as passing. An empty
			// condition yields true.
			bool f=true;
			// This call writes the current row's values into the shared other parameters as a side
			// effect.
			System.Collections.ArrayList al=this.GetParaList(m_tableRow);
			string[] cs_all=condition.Split(',');
			for(int i=0;i<cs_all.Length;i++)
			{
				string[] cs=cs_all[i].Split('=');
				if(cs.Length==2)
				{
					for(int j=0;j<al.Count;j++)
					{
						PE.Para.clsBasePara p=(PE.Para.clsBasePara)al[j];
						if(p.Name==cs[0])
						{
							if(p.Value!=cs[1])f=false;
							break;
						}
					}      
				}
			}
			return f;
		}
		#endregion
		#region 设置主、其它参数
		/// <summary>
		/// 设置主参数 
		/// </summary>
		public void SetupMainPara()
		{ 
			// On OK the list is replaced by the dialog's list, and ChangeMainParaSetup fires with
			// that list as sender. On cancel nothing changes.
			frmSetupTablePara fsp=new frmSetupTablePara(this.m_mainPara);
			System.Windows.Forms.DialogResult dlr=fsp.ShowDialog();
			if(dlr==System.Windows.Forms.DialogResult.OK)
			{
				this.m_mainPara=fsp.ParaList;  
				if(this.ChangeMainParaSetup!=null)  this.ChangeMainParaSetup(this.m_mainPara, new System.EventArgs());
			}
		} 
		/// <summary>
		/// 设置其他参数 
		/// </summary> 
		public void SetupOtherPara()
		{ 
			if(this.m_otherPara.Count>0)
			{
				// Removes the trailing RowID before the dialog so that it is not edited. Both
				// branches below re-append it.
				this.m_otherPara.Remove(this.m_otherPara[this.m_otherPara.Count-1]);
			}
			frmSetupTablePara fsp=new frmSetupTablePara(this.m_otherPara);
			System.Windows.Forms.DialogResult dlr=fsp.ShowDialog();
			if(dlr==System.Windows.Forms.DialogResult.OK)
			{
				// The table columns are not rebuilt here, so m_table may no longer match the new
				// parameter count.
				this.m_otherPara=fsp.ParaList;
				this.AddOtherPara_RowID();
				if(this.ChangeOtherParaSetup!=null)  this.ChangeOtherParaSetup(this.m_otherPara, new System.EventArgs());
			}
			else
			{
				this.AddOtherPara_RowID();
			}
		} 
		#endregion
		
		#region 保存XMLParts文件 
		/// <summary>
		/// 保存Parts文件
		/// </summary>
		public void Save()
		{
			// Overwrites the template file for this name. The constructors read that file, so
			// every component built later from this name gets the saved layout.
			string p=Project.clsPub.Path  + @"System\Parts\" + m_name + ".xml";

			System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
			System.Xml.XmlElement root = xml.CreateElement("Parts");
			System.Xml.XmlAttribute xat_name = xml.CreateAttribute("Name");
			xat_name.InnerText = this.m_name;
			root.Attributes.Append(xat_name);
			// The template root stores the directory tag as TreeTag, while GetElement writes
			// ParentDirTag.
			System.Xml.XmlAttribute xat_mdt = xml.CreateAttribute("TreeTag");
			xat_mdt.InnerText = this.m_parentDirTag;
			root.Attributes.Append(xat_mdt);
			//保存图元
			 
			for(int i = 0; i < this.m_icoList.Count; i++)
			{
				clsPartsIco pi = (clsPartsIco)m_icoList[i]; 
				System.Xml.XmlElement icon=pi.GetIcoElement(xml);
				root.AppendChild(icon);
			}
			if(this.m_mainPara.Count>0)
			{
				System.Xml.XmlElement icon= this.GetParaElement(this.m_mainPara,xml,"MainPara");
				root.AppendChild(icon);
			}
			if(this.m_otherPara.Count>0)
			{
				System.Collections.ArrayList al=new System.Collections.ArrayList();
				// Stops at Count-1 so that RowID is not saved. Loading appends RowID after reading
				// OtherPara, so saving it would produce two.
				for(int i=0;i<m_otherPara.Count-1;i++)
				{
					al.Add(this.m_otherPara[i]);
				}
				System.Xml.XmlElement icon= this.GetParaElement(al,xml,"OtherPara");
				root.AppendChild(icon);
			}

			xml.AppendChild(root);
			xml.Save(p);
		}  

		/// <summary>
		/// 保存蛋糕文件
		/// </summary>
		public void SaveCake(string p_saveName)
		{
			// Any existing file at the path is replaced with the instance format from GetElement.
			System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
			System.Xml.XmlElement root = this.GetElement(xml);
			xml.AppendChild(root); 
			xml.Save(p_saveName); 
		}
		/// <summary>
		/// 保存蛋糕文件
		/// </summary>
		public void SaveCake()
		{
			if(this.Work!=null)
			{ 
				// This builds the same path that the saved-file constructor reads when its
				// savePath is Work.SavePath. Nothing is written when Work is null.
				this.SaveCake(this.Work.SavePath+this.ID.ToString()+".xml");
			}
		}

		/// <summary>
		/// 获取构件元素
		/// </summary>
		/// <param name="p_doc"></param>
		/// <returns></returns> 
		public System.Xml.XmlElement GetElement(System.Xml.XmlDocument p_doc)
		{
			// Writes the format that SwapValueByElement reads. Icons go under a single Ico
			// container, each with Name, ID and Clone, plus nested Ico entries for 表格图元 tables.
			// Main parameters become Para elements, and other parameters become ParaArray
			// elements.
			System.Xml.XmlElement parts = p_doc.CreateElement("Parts");
			System.Xml.XmlAttribute xat_name = p_doc.CreateAttribute("Name");
			xat_name.InnerText = this.m_name; 
			parts.Attributes.Append(xat_name);

			System.Xml.XmlAttribute xat_mdt = p_doc.CreateAttribute("ParentDirTag");
			xat_mdt.InnerText = this.m_parentDirTag;
			parts.Attributes.Append(xat_mdt);

			System.Xml.XmlAttribute xat_md = p_doc.CreateAttribute("MaxRowID");
			xat_md.InnerText = this.m_MaxRowID.ToString();
			parts.Attributes.Append(xat_md);

			//保存图元
			System.Xml.XmlElement ico = p_doc.CreateElement("Ico");
			for(int i = 0; i < this.m_icoList.Count; i++)
			{
				clsPartsIco pp=(clsPartsIco)m_icoList[i];
				System.Xml.XmlElement p = p_doc.CreateElement("Ico");  
				//名称
				System.Xml.XmlAttribute xat_ico_Name = p_doc.CreateAttribute("Name");
				xat_ico_Name.InnerText = pp.Name;
				p.Attributes.Append(xat_ico_Name);
				//ID
				System.Xml.XmlAttribute xat_ico_ID = p_doc.CreateAttribute("ID");
				xat_ico_ID.InnerText = pp.ID.ToString();
				p.Attributes.Append(xat_ico_ID);
				//Clone
				System.Xml.XmlAttribute xat_ico_clone = p_doc.CreateAttribute("Clone");
				// The Clone text is whatever pp.ToString() returns. On load it is passed back to
				// Clone to rebuild the icon.
				xat_ico_clone.InnerText = pp.ToString();
				p.Attributes.Append(xat_ico_clone);
				//如果是表格图元
				if(pp.IcoKind == "表格图元")
				{
					for(int j = 0;j < pp.TableIcoList.Count;j++)
					{
						clsPartsIco ppp=(clsPartsIco)pp.TableIcoList[j];
						System.Xml.XmlElement p_s = p_doc.CreateElement("Ico");  
						//名称
						System.Xml.XmlAttribute xat_ico_Name_s = p_doc.CreateAttribute("Name");
						xat_ico_Name_s.InnerText = ppp.Name;
						p_s.Attributes.Append(xat_ico_Name_s);
						//ID
						System.Xml.XmlAttribute xat_ico_ID_s = p_doc.CreateAttribute("ID");
						xat_ico_ID_s.InnerText = ppp.ID.ToString();
						p_s.Attributes.Append(xat_ico_ID_s);
						//Clone
						System.Xml.XmlAttribute xat_ico_clone_s = p_doc.CreateAttribute("Clone");
						xat_ico_clone_s.InnerText = ppp.ToString();
						p_s.Attributes.Append(xat_ico_clone_s);

						p.AppendChild(p_s);
					}
				}
				//增加
				ico.AppendChild(p);
			}
			parts.AppendChild(ico);

			//保存主参数
			for(int i = 0; i < this.m_mainPara.Count; i++)
			{
				PE.Para.clsBasePara pp=(PE.Para.clsBasePara)m_mainPara[i];
				ico = p_doc.CreateElement("Para");  
				System.Xml.XmlAttribute xat_ico_Name = p_doc.CreateAttribute("Name");
				xat_ico_Name.InnerText = pp.Name;
				ico.Attributes.Append(xat_ico_Name);
				System.Xml.XmlAttribute xat_ico_Value = p_doc.CreateAttribute("Value");
				xat_ico_Value.InnerText = pp.Value;
				ico.Attributes.Append(xat_ico_Value);
				parts.AppendChild(ico);
			}   

			//保存其它参数
			for(int i = 0; i < this.m_otherPara.Count; i++)
			{
				PE.Para.clsBasePara pp=(PE.Para.clsBasePara)m_otherPara[i];
				ico = p_doc.CreateElement("ParaArray");  
				System.Xml.XmlAttribute xat_ico_Name = p_doc.CreateAttribute("Name");
				xat_ico_Name.InnerText = pp.Name;
				ico.Attributes.Append(xat_ico_Name);
				System.Xml.XmlAttribute xat_ico_Value = p_doc.CreateAttribute("Value");
				xat_ico_Value.InnerText = pp.Value;
				ico.Attributes.Append(xat_ico_Value);
				PE.Para.clsTablePara p_pt=(PE.Para.clsTablePara)m_otherPara[i];
				System.Xml.XmlAttribute xat_ico_Width = p_doc.CreateAttribute("Width");
				xat_ico_Width.InnerText = p_pt.Width.ToString();
				ico.Attributes.Append(xat_ico_Width); 
				for(int j = 0;j < this.m_table.Rows.Count;j++)
				{
					System.Xml.XmlElement p = p_doc.CreateElement("Para");
					System.Xml.XmlAttribute xat_ico_ = p_doc.CreateAttribute("Value");
					xat_ico_.InnerText = this.m_table.Rows[j]["C"+i.ToString()].ToString();
					p.Attributes.Append(xat_ico_);
					ico.AppendChild(p);
				}  
				parts.AppendChild(ico);
			}   
			return parts;
		}
		/// <summary>
		/// 保存参数到Element
		/// </summary>
		/// <param name="p_paraList"></param>
		/// <param name="p_doc"></param>
		/// <param name="p_elementName"></param>
		private System.Xml.XmlElement GetParaElement(System.Collections.ArrayList p_paraList,System.Xml.XmlDocument p_doc,string p_elementName)
		{
			// Writes every definition attribute that FillElementToParaArrayList reads back. Each
			// entry must be a clsTablePara.
			System.Xml.XmlElement pele=p_doc.CreateElement(p_elementName);
			for(int j = 0; j < p_paraList.Count; j++)
			{
				System.Xml.XmlElement p = p_doc.CreateElement("Para");
				PE.Para.clsTablePara pp=(PE.Para.clsTablePara)p_paraList[j];
				System.Xml.XmlAttribute xat_ico_ = p_doc.CreateAttribute("Name");
				xat_ico_.InnerText = pp.Name;
				p.Attributes.Append(xat_ico_);
				System.Xml.XmlAttribute xat_ico_c = p_doc.CreateAttribute("Caption");
				xat_ico_c.InnerText = pp.Caption;
				p.Attributes.Append(xat_ico_c);
				System.Xml.XmlAttribute xat_ico_v = p_doc.CreateAttribute("Value");
				xat_ico_v.InnerText = pp.Value;
				p.Attributes.Append(xat_ico_v);
				System.Xml.XmlAttribute xat_ico_r = p_doc.CreateAttribute("RefValue");
				xat_ico_r.InnerText = pp.RefValue;
				p.Attributes.Append(xat_ico_r);
				System.Xml.XmlAttribute xat_ico_a = p_doc.CreateAttribute("Align");
				xat_ico_a.InnerText = pp.Align;
				p.Attributes.Append(xat_ico_a);
				System.Xml.XmlAttribute xat_ico_pk = p_doc.CreateAttribute("ParaKind");
				xat_ico_pk.InnerText = pp.ParaKind;
				p.Attributes.Append(xat_ico_pk);
				System.Xml.XmlAttribute xat_ico_pc = p_doc.CreateAttribute("ParaClass");
				xat_ico_pc.InnerText = pp.ParaClass.ToString();
				p.Attributes.Append(xat_ico_pc);
				System.Xml.XmlAttribute xat_ico_pa = p_doc.CreateAttribute("Rate");
				xat_ico_pa.InnerText = pp.Rate.ToString();
				p.Attributes.Append(xat_ico_pa);
				System.Xml.XmlAttribute xat_ico_pw = p_doc.CreateAttribute("Width");
				xat_ico_pw.InnerText = pp.Width.ToString();
				p.Attributes.Append(xat_ico_pw);
				System.Xml.XmlAttribute xat_ico_AutoFillParaLst = p_doc.CreateAttribute("AutoFillParaLst");
				xat_ico_AutoFillParaLst.InnerText = pp.AutoFillParaLst;
				p.Attributes.Append(xat_ico_AutoFillParaLst);
				System.Xml.XmlAttribute xat_ico_SkipTo = p_doc.CreateAttribute("SkipTo");
				xat_ico_SkipTo.InnerText = pp.SkipTo;
				p.Attributes.Append(xat_ico_SkipTo);
				pele.AppendChild(p);
			}
			return pele;
		}
		#endregion 
		#region 读取参数
		/// <summary>
		/// 从参数XmlElement中复制参数值
		/// </summary>
		/// <param name="p_ele"></param>
		/// <param name="p_array"></param>
		private void FillElementToParaArrayList(System.Xml.XmlElement p_ele,System.Collections.ArrayList p_array)
		{
			// Clears the target first, so the list is replaced rather than extended. Name,
			// Caption, Value, RefValue, Align, ParaKind and Width must be present, or the
			// attribute lookup yields null and reading it throws. ParaClass, AutoFillParaLst and
			// SkipTo are optional. Rate falls back to 0.
			p_array.Clear();
			foreach(object o in p_ele.ChildNodes)
			{
				System.Xml.XmlElement ele = (System.Xml.XmlElement)o;
				string n = ele.Attributes["Name"].InnerText;
				string v = ele.Attributes["Value"].InnerText;
				string a = ele.Attributes["Align"].InnerText;
				PE.Para.clsTablePara p = new PE.Para.clsTablePara();
				p.Name = ele.Attributes["Name"].InnerText;
				p.Caption = ele.Attributes["Caption"].InnerText;
				p.Value = ele.Attributes["Value"].InnerText;
				p.RefValue = ele.Attributes["RefValue"].InnerText;
				p.Align = ele.Attributes["Align"].InnerText;
				p.ParaKind = ele.Attributes["ParaKind"].InnerText;
				if(ele.Attributes["ParaClass"]!=null) p.ParaClass = ele.Attributes["ParaClass"].InnerText;
				p.Width = Project.clsPub.ToInt(ele.Attributes["Width"].InnerText);
				if(ele.Attributes["Rate"]!=null) p.Rate = Project.clsPub.ToInt(ele.Attributes["Rate"].InnerText);else p.Rate = 0;
				if(ele.Attributes["AutoFillParaLst"]!=null)p.AutoFillParaLst = ele.Attributes["AutoFillParaLst"].InnerText;
				if(ele.Attributes["SkipTo"]!=null)p.SkipTo = ele.Attributes["SkipTo"].InnerText;
				p_array.Add(p);
			}
		}
		#endregion 
		#region 获取其它数据
		/// <summary>
		/// 取图元中参数的值
		/// </summary>
		/// <returns></returns>
		public string GetIcoParaValue(string p_paraName)
		{
			// Returns the first match in icon order. A missing parameter and an empty value both
			// give "".
			for(int i = 0; i < IcoList.Count; i++)
			{
				PE.Ico.clsIco ii=(PE.Ico.clsIco)this.IcoList[i];
				for(int j = 0; j < ii.ParaList.Count; j++)
				{
					PE.Para.clsBasePara p=(PE.Para.clsBasePara)ii.ParaList[j]; 
					if(p.Name==p_paraName)
					{
						return p.Value;
					}
				}
			}
			return "";
		} 
		/// <summary>
		/// 根据键值取图元名称
		/// </summary>
		/// <param name="p_IcoKey"></param>
		/// <returns></returns>
		public string GetIcoNameByKey(string p_IcoKey)
		{
			// Returns the first icon with that key, or "" when none matches.
			for(int i = 0; i < IcoList.Count; i++)
			{
				PE.Parts.clsPartsIco ii=(PE.Parts.clsPartsIco)this.IcoList[i];
				if(ii.IcoKey==p_IcoKey)
				{
					return ii.Name;
				}  
			}
			return "";
		}
		/// <summary>
		/// 根据键值取图元中参数的值
		/// </summary>
		/// <returns></returns>
		public string GetIcoParaValue(string p_paraName,string p_IcoKey)
		{
			// When an icon with the key lacks the parameter, the search moves on to any other icon
			// with the same key.
			for(int i = 0; i < IcoList.Count; i++)
			{
				PE.Parts.clsPartsIco ii=(PE.Parts.clsPartsIco)this.IcoList[i];
				if(ii.IcoKey==p_IcoKey)
				{
					for(int j = 0; j < ii.ParaList.Count; j++)
					{
						PE.Para.clsBasePara p=(PE.Para.clsBasePara)ii.ParaList[j]; 
						if(p.Name==p_paraName)
						{
							return p.Value;
						}
					}
				}
			}
			return "";
		}
		/// <summary>
		/// 取主参数的值
		/// </summary>
		/// <returns></returns>
		public string GetParaValue(string p_paraName)
		{
			//主参数
			System.Collections.ArrayList al=GetParaList();
			// Looks only at main parameters. When WorkNumSetup is empty, its value is computed
			// from this component's Name. Any other empty value falls back to the work's parameter
			// of the same name when a work is set.
			for(int i = 0; i < al.Count; i++)
			{
				PE.Para.clsBasePara p=(PE.Para.clsBasePara)al[i];
				if(p.Name==p_paraName)
				{
					//取工作量值
					if(p.Name=="WorkNumSetup")
					{
						if(p.Value=="")
						{
							return Project.clsCaleWorkNum.GetWorkNumSetupStr(this.Name);
						}
						else
							return p.Value;
					}
					if(p.Value==""&&m_work!=null)
					{
						return m_work.GetWorkParaValue(p_paraName);
					}
					return p.Value;
				}
			}
			return "";
		}
		/// <summary>
		/// 取其它参数在表格中的列序号(从1开始,没有找到为0)
		/// </summary>
		/// <param name="p_paraName"></param>
		/// <returns></returns>
		public int GetOtherParaIndex(string p_paraName)
		{
			// The index is 1-based. The second parameter gives 2, and a missing name gives 0.
			// RowID is last, so its index equals the list count.
			int index=0;
			for(int i =0;i<this.m_otherPara.Count;i++)
			{
				PE.Para.clsTablePara tp=(PE.Para.clsTablePara)m_otherPara[i];
				if(tp.Name==p_paraName)
				{
					index=i+1;
					break;
				}
			}
			return index;
		}
		/// <summary>
		/// 取表格中其它参数的某一值
		/// </summary>
		/// <param name="p_row"></param>
		/// <param name="p_paraName"></param>
		/// <returns></returns>
		public string GetOtherParaValue(int p_row,string p_paraName)
		{
			// p_row must not be negative; only the upper bound is checked. For a 图元 or 柱箍筋图元
			// parameter, the icon key is read from the next column C(i+1). That column always
			// exists, because RowID follows every real parameter. A fresh clsIco is built from the
			// key and searched for the name.
			for(int i = 0;i<this.m_otherPara.Count;i++)
			{
				PE.Para.clsTablePara tp=(PE.Para.clsTablePara)m_otherPara[i];
				if(tp.Name==p_paraName && p_row<m_table.Rows.Count)
				{
					return Project.clsPub.GetStringByObject(m_table.Rows[p_row]["C"+i.ToString()]);
				}
				//===如果其它参数的类型是图元选择型那么要对其值进行处理
				if(tp.ParaKind==Project.ParaKind.图元.ToString() || tp.ParaKind==Project.ParaKind.柱箍筋图元.ToString())
				{
					if(p_row<m_table.Rows.Count)
					{
						int i_IcoKey=i+1;
						string icoKey=m_table.Rows[p_row]["C"+i_IcoKey.ToString()].ToString();
						PE.Ico.clsIco ic=new PE.Ico.clsIco(icoKey);
						for(int j=0;j<ic.ParaList.Count;j++)
						{
							PE.Para.clsBasePara p=(PE.Para.clsBasePara)ic.ParaList[j]; 
							if(p.Name==p_paraName)
							{
								return p.Value;
							}
						}
					}
				}
			}  
			//如果没有找到相关其它参数名,那么从表格图元的对应行图元中取
			for(int i = 0; i < m_icoList.Count; i++)
			{
				clsPartsIco pi=(clsPartsIco)m_icoList[i];
				if(pi.IcoKind == "表格图元" && p_row<pi.IcoList.Count)
				{
					clsPartsIco rowIco=(clsPartsIco)pi.IcoList[p_row];
					for(int j = 0; j < rowIco.ParaList.Count; j++)
					{
						PE.Para.clsBasePara p=(PE.Para.clsBasePara)rowIco.ParaList[j];
						if(p.Name==p_paraName)
						{
							return p.Value;
						}
					}
				}
			}
			return "";  
		}
		/// <summary>
		/// 根据指定的行和图元键值获取图元
		/// </summary>
		/// <param name="p_row">行号</param>
		/// <param name="p_key">键值</param>
		/// <returns></returns>
		public clsPartsIco GetTableIcoByKey(int p_row,string p_key)
		{
			//循环构件中的所有图元
			for(int i = 0; i < IcoList.Count; i++)
			{ 
				// Uses the first icon with the key and returns its table icon for the row. Returns
				// null when no icon has the key.
				clsPartsIco p = (clsPartsIco)IcoList[i];
				if(p.IcoKey==p_key)
				{
					return p.GetTableIco(p_row);
				}
			}
			return null;
		}
		#endregion

		#region 更改构件参数值操作
		/// <summary>
		/// 根据参数名更改构件中参数名为指定值
		/// </summary>
		/// <param name="p_paraName">参数名称</param>
		/// <param name="p_paraValue">参数值</param>
		public void ChangeMainParaValue(string p_paraName,string p_paraValue)
		{
			//主参数
			for(int i = 0; i < m_mainPara.Count; i++)
			{
				// Sets every main parameter with that name, just as SetMainParaValue(string,
				// string) does.
				PE.Para.clsBasePara p=(PE.Para.clsBasePara)m_mainPara[i];
				if(p.Name==p_paraName)
					p.Value=p_paraValue;
			}
		}
        #endregion

		#region 图元上移、下移
		/// <summary>
		/// 图元上移
		/// </summary>
		public void MoveIco_Up()
		{
			if(this.SelectedIco != null)
			{
				for(int i = 0; i < IcoList.Count; i++)
				{
					clsPartsIco p = (clsPartsIco)IcoList[i];
					// Swaps the selected icon with the next entry, so it is drawn later and
					// appears above that entry. Nothing happens when the icon is already last.
					if(p.Equals(SelectedIco) && i<IcoList.Count-1)
					{
						IcoList[i] = IcoList[i+1];
						IcoList[i+1] = p;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 图元下移
		/// </summary>
		public void MoveIco_Down()
		{
			if(this.SelectedIco != null)
			{
				for(int i = 0; i < IcoList.Count; i++)
				{
					clsPartsIco p = (clsPartsIco)IcoList[i];
					// Swaps the selected icon with the previous entry. Nothing happens when it is
					// already first.
					if(p.Equals(SelectedIco) && i>0)
					{
						IcoList[i] = IcoList[i-1];
						IcoList[i-1] = this.SelectedIco;
						break;
					}
				}
			}
		}
        #endregion

		#region 特殊程序段(没有类型判断，全部用硬编码实现的!)
		/// <summary>
		/// 取钢筋砼框架柱箍筋图元的构件级数
		/// </summary>
		/// <returns></returns>
		public string GetJClass()
		{
			// Main parameters are scanned in order, and the scan stops at the first one with Rate
			// 1. "X" is returned when no PartsKind appears before that point.
			string var="X";
			for(int i = 0; i < MainPara.Count; i++)
			{
				PE.Para.clsTablePara tp=(PE.Para.clsTablePara)MainPara[i];
				if(tp.Rate==1)break;
				if(tp.Name=="PartsKind")
				{
					string val=tp.Value;
					PE.Config.clsPartsKind pk=new PE.Config.clsPartsKind();
					var=pk.GetGangJClass(val);
					break;
				}
			}
			return var;
		}
		/// <summary>
		/// 取构件的砼标号(BH_开头的主参数)
		/// </summary>
		/// <returns></returns>
		public string GetBH()
		{
			string var="C30";
			for(int i = 0; i < MainPara.Count; i++)
			{
				PE.Para.clsTablePara tp=(PE.Para.clsTablePara)MainPara[i];
				if(tp.Rate==1)break;
				// The length check guards Substring. A name like "BHC_" does not match, because
				// its third character is 'C'. The default is "C30".
				if(tp.Name.Length>2 && tp.Name.Substring(0,3)=="BH_")
				{
					var=tp.Value;
					break;
				} 
			}
			return var;
		}
        /// <summary>
		/// 取构件BHC_开头的主参数值
		/// </summary>
		/// <returns></returns>
		public int GetBHC()
		{
			int var=25;
			for(int i = 0; i < MainPara.Count; i++)
			{
				PE.Para.clsTablePara tp=(PE.Para.clsTablePara)MainPara[i];
				if(tp.Rate==1)break;
				if(tp.Name.Length>3 && tp.Name.Substring(0,4)=="BHC_")
				{
					// The default 25 is kept only when no BHC_ parameter appears before the first
					// one with Rate 1. Otherwise ToInt's result is used.
					var=Project.clsPub.ToInt(tp.Value);
					break;
				} 
			}
			return var;
		}
		/// <summary>
		/// 取构件的楼层码
		/// </summary>
		/// <returns></returns>
		public string GetFloorCode()
		{
			string var="";
			//取目录标识第3个节点中逗号前的值
			if(m_parentDirTag != "")
			{
				// Takes the third '|' segment and keeps the text before its first comma.
				// "a|b|3F,x" gives "3F". A segment without a comma is returned whole, and fewer
				// than three segments give "".
				string[] nodes = m_parentDirTag.Split('|');
				if(nodes.Length>2)
				{
					var = nodes[2];
					string[] codes = var.Split(',');
					if(codes.Length>1) var = codes[0];
				}
			}
			return var;
		}
        #endregion

		#region 工作量设置模板的操作接口
		/// <summary>
		/// 保存构件的工作量模型
		/// </summary>
		public void SaveAsWorkNumSetup()
		{
			System.Windows.Forms.SaveFileDialog sfd=new System.Windows.Forms.SaveFileDialog();
			sfd.Filter="工作量模板文件(*.LBMB)|*.LBMB";
			sfd.DefaultExt=".LBMB";
			sfd.FileName="";
			// No overwrite prompt is needed, because an existing file is loaded and merged into
			// rather than replaced.
			sfd.OverwritePrompt=false;
			System.Windows.Forms.DialogResult dlt=sfd.ShowDialog();
			if(dlt==System.Windows.Forms.DialogResult.OK)
			{
				string str=sfd.FileName;
				// The extension check ignores case, so "x.lbmb" is kept as is.
				if(str.ToUpper().EndsWith(".LBMB")==false)
				{
					str+=".LBMB";
				}
				string setup="";
				for(int i=0;i<MainPara.Count;i++)
				{
					PE.Para.clsTablePara p=(PE.Para.clsTablePara)MainPara[i];
					if(p.Name=="WorkNumSetup")
					{
						setup = p.Value;
						break;
					}
				}
				// An empty WorkNumSetup value writes nothing and opens no viewer.
				if(setup!="")
				{
					System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
					doc.XmlResolver = null;
					System.Xml.XmlElement model=doc.CreateElement("Model");//程序模型
					bool isHaveNodeSame=false;//是否已经有相同的节点
					if(System.IO.File.Exists(str))
					{
						doc.Load(str);
						model=doc.DocumentElement;
						// The first Node with this component's Name has its Setup replaced. Every
						// child must carry Name and Setup.
						foreach(System.Xml.XmlElement o in doc.DocumentElement.ChildNodes)
						{
							if(o.Attributes["Name"].InnerText==this.Name)
							{
								o.Attributes["Setup"].InnerText =setup;
								isHaveNodeSame=true;
								break;
							}
						}
					}
					else
					{
						doc.AppendChild(model);
					}
					if(!isHaveNodeSame)
					{
						System.Xml.XmlElement n=doc.CreateElement("Node");
						System.Xml.XmlAttribute a_name=doc.CreateAttribute("Name");
						a_name.InnerText=this.Name;
						n.Attributes.Append(a_name);
						System.Xml.XmlAttribute a_setup=doc.CreateAttribute("Setup");
						a_setup.InnerText =setup;
						n.Attributes.Append(a_setup);
						model.AppendChild(n);
					}
					doc.Save(str);
					PE.Form.frmWorkNumModel fwm=new PE.Form.frmWorkNumModel(str);
					fwm.ShowDialog();
				}
			}  
		}
		/// <summary>
		/// 加载构件的工作量模型
		/// </summary>
		public void LoadWorkNumModel()
		{
			if(m_work != null)
			{
				string str="";
				int i_temp=0,i=0;
				for(i=0;i<MainPara.Count;i++)
				{
					PE.Para.clsTablePara p=(PE.Para.clsTablePara)MainPara[i];
					if(p.Name=="WorkNumSetup")
					{ 
						str = p.Value;
						i_temp=i;
						break;
					}
				}
				// i_temp stays 0 both when WorkNumSetup is missing and when it is the first main
				// parameter, so in either case nothing loads. An existing value is never
				// overwritten.
				if(i_temp>0 && str=="")
				{
					// The model file path comes from the work's WorkNumModel parameter. The first
					// Node with this component's Name supplies the Setup text.
					string filename= m_work.GetWorkParaValue("WorkNumModel");
					if(filename!="" && System.IO.File.Exists(filename))
					{ 
						System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
						doc.XmlResolver = null;
						doc.Load(filename); 
						foreach(object o in doc.DocumentElement.ChildNodes)
						{
							System.Xml.XmlElement ele=(System.Xml.XmlElement)o;
							if(ele.Attributes["Name"].InnerText==this.Name)
							{
								PE.Para.clsTablePara p=(PE.Para.clsTablePara)MainPara[i_temp]; 
								p.Value = ele.Attributes["Setup"].InnerText;
								break;
							}
						} 
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// 设置主参数icoList
		/// </summary>
		public event System.EventHandler ChangeMainParaSetup;
		/// <summary>
		/// 设置其他参数icoList
		/// </summary>
		public event System.EventHandler ChangeOtherParaSetup;   
	}
}
