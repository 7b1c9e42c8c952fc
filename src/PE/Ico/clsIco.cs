/*
 * Loads, edits, draws and saves a parameterised icon whose definition is an XML file named after
 * the icon under clsPub.Path\System\ProjectIco\IcoFile. The definition holds an image name, a
 * formula string, a tag and a list of clsPara entries placed over the image. Both constructors
 * load the definition through LoadIcobyName, overlay per-instance parameter values matched by
 * name, and then size the view cell from the image with RefreshViewCell. Mouse editing runs
 * ActivedPara (hit test sets the active parameter) and then SelectPara (the active one becomes
 * selected); the move, edit and delete methods act on the selected parameter. State chooses design
 * drawing (parameter Var) or input drawing (parameter Value), and GetIcoElement writes the
 * attribute layout that LoadPara and the XML constructor read.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;
using PE.Para;
using Project;

namespace PE.Ico
{
	/// <summary>
	/// Each instance builds its own parameter list from the definition file, so value changes on
	/// one instance reach others only after Save rewrites that file.
	/// </summary>
	public class clsIco
	{

		#region private fields
		
		private string m_name ;
		private string m_icoName;
		/// <summary>
		/// An empty string means there is no small image; RefreshViewCell, Draw and the Tag drawing
		/// test against "" before using it.
		/// </summary>
		private string m_smallIcoName = "";

		private int m_ID=0;

		/// <summary>
		/// Read from the Wffs attribute and reset to "" when the definition file is missing.
		/// </summary>
		private string m_wffs="";
		/// <summary>
		/// Raw tag text as stored; TagValue gives it with parameters substituted.
		/// </summary>
		private string m_tag="";

		private bool m_showSmallIco = false;
		private bool m_onlyShowParaName=false;

		/// <summary>
		/// Filled by LoadPara and AddPara with clsPara objects; other methods cast entries to
		/// clsPara or clsBasePara.
		/// </summary>
		private  ArrayList m_paraList = new ArrayList();

		/// <summary>
		/// Set by the ActivedPara hit test and cleared on a miss; m_selectedPara comes from it
		/// through SelectPara or from tab navigation.
		/// </summary>
		private clsPara m_activePara=null;
		private clsPara m_selectedPara=null;

		/// <summary>
		/// Starts in 输入, so a new instance draws values until State is set to 设计.
		/// </summary>
		private Project.IcoState m_state = Project.IcoState.输入;

		/// <summary>
		/// Carries the icon's canvas position (StartP) and its size, which RefreshViewCell
		/// recomputes from the image file.
		/// </summary>
		private clsViewCell m_viewCell = new clsViewCell();
		
		public string Name
		{
			get 
			{	
				return m_name; 
			}
			set 
			{ 
				m_name=value;
			}
		}

		public string IcoName
		{
			get 
			{ 
				return m_icoName; 
			}
			set 
			{ 
				m_icoName=value;
			}
		}

		public string SmallIcoName
		{
			get 
			{ 
				return m_smallIcoName; 
			}
			set 
			{ 
				m_smallIcoName=value;
			}
		}

		public string TagValue
		{
			get 
			{ 
				if(m_tag=="") return "";

				string wffs = m_tag;
				// Passes the current parameter list and the tag text to clsPub.GetWffsBySwapPara
				// on every read, so nothing is cached.
				return Project.clsPub.GetWffsBySwapPara(ParaList,wffs);
			}			
		}

		public string Tag
		{
			get 
			{ 
				return m_tag;
			}
			set 
			{ 
				m_tag = value; 
			} 
		}

		public int ID
		{
			get{return m_ID;}
			set{m_ID = value;}
		}

		public ArrayList ParaList
		{
			get{ return m_paraList;}
		}

		public clsPara SelectedPara
		{
			get{return m_selectedPara;}
			set{m_selectedPara = value;}
		}

		public clsPara ActivePara
		{
			get{return m_activePara;}
		}
		
		public string Wffs
		{
			get{return m_wffs;}
			set{m_wffs=value;}
		}
		
		public Project.IcoState State
		{ 
			get 
			{ 
				return m_state; 
			} 
			set 
			{ 
				m_state = value; 
			} 
		}

		public bool ShowSmallIco
		{
			get{return m_showSmallIco;}
			set
			{
				// Resizes at once because RefreshViewCell switches to the small image when this
				// flag is set and a small image name exists.
				m_showSmallIco = value;
				RefreshViewCell();
			}
		}

		public bool OnlyShowParaName
		{
			get{return m_onlyShowParaName;}
			set
			{
				m_onlyShowParaName = value;
			}
		}

		public bool IsNull
		{
			get
			{
				// Reports only whether the definition file exists on disk, not whether this
				// instance loaded anything from it.
				if(File.Exists(clsPub.Path + @"System\ProjectIco\IcoFile\" + Name + ".xml"))
					return false;
				else return true;
			}
		}


		public clsViewCell ViewCell
		{
			get
			{
				return m_viewCell;
			}
			set
			{
				m_viewCell = value;
			}
		}

		public string ParaVar
		{
			get
			{
				string str = "";
				// Needs SelectedPara to be set; in 设计 it returns the parameter's name, otherwise
				// its value.
				if(m_state == IcoState.设计) str = m_selectedPara.Name;
				else str = m_selectedPara.Value;
				return str;

			}
		}
		
		public int Width
		{
			get 
			{	
				// The cached view-cell size wins; the constructors already set it to the image
				// size or 10, so the disk fallback runs only after the size was set to zero or
				// less.
				if(this.ViewCell.Width > 0)
					return this.ViewCell.Width;

				string path = clsPub.Path + @"System\ProjectIco\Ico\" + m_icoName;
				if(File.Exists(path))
				{
					Image img = new Bitmap(path.Replace('\\','/'));
					return img.Width;
				}

				return 0; 
			}
			set 
			{ 
				// Writes through to the view cell; the next RefreshViewCell (every Draw calls one)
				// replaces it with the image size.
				this.ViewCell.Width = value;
			}
		} 

		public int Height
		{
			get 
			{	
				if(this.ViewCell.Height > 0)
					return this.ViewCell.Height;

				string path = clsPub.Path + @"System\ProjectIco\Ico\" + m_icoName;
				if(File.Exists(path))
				{
					Image img = new Bitmap(path.Replace('\\','/'));
					return img.Height;
				}

				return 0; 
			}
			set 
			{ 
				this.ViewCell.Height = value;
			} 
		} 

		public Image Img
		{
			get 
			{		

				Image img ;
				// Renders the icon into a new white bitmap, falling back to 10×10 when no positive
				// size is known.
				if(Width >0 && Height > 0)
					img = new Bitmap(Width,Height);
				else
					img = new Bitmap(10,10);
				
				Graphics gs = Graphics.FromImage(img);
				gs.Clear(Color.White);
				// StartP is moved to the origin so Draw's translation puts the icon at (0,0) in
				// the bitmap, then restored so the canvas position is unchanged.
				Point oldP = this.ViewCell.StartP;
				Point p = new Point(0,0);
				this.ViewCell.StartP= p;

				Draw(gs);
				this.ViewCell.StartP = oldP;

				return img;
			}
		}
		#endregion 

		public clsIco(string Name)
		{
			// A null name goes through the same path as an empty one.
			if(Name==null) Name="";

			// For "A|x=1,y=2" the name is "A" and the pairs x=1 and y=2 set the values of
			// parameters named x and y; segments after a second '|' are ignored.
			string[] str = Name.Split('|');

			if(str.Length == 1)
			{
				m_name = Name;
				LoadIcobyName(Name);
			}
			else
			{
				m_name = str[0];
				LoadIcobyName(m_name);
				string[] str1 = str[1].Split(',');
				for(int i=0;i<str1.Length; i++)
				{
					// A pair without '=' is skipped; for "x=1=2" only "1" is used as the value.
					string[] str2 = str1[i].Split('=');
					
					if(str2.Length>1)
					{
						// The first parameter with a matching name takes the value; names not in
						// the definition are ignored.
						for(int j =0;j<m_paraList.Count;j++)
						{
							clsBasePara p = (clsBasePara)m_paraList[j];
							if(p.Name == str2[0].ToString())
							{
								p.Value = str2[1].ToString();
								break;
							}

						}
					}					
				}
			}

			// Sizing comes after the values are applied, from the image file alone.
			RefreshViewCell();
		}
		
		public clsIco(XmlElement ele)
		{
			// Reads an element in the form GetIcoElement writes; Name, X and Y must be present.
			// The element's position and ID replace the ones LoadPara took from the definition
			// file.
			m_name =ele.Attributes["Name"].InnerText;
			LoadIcobyName(m_name);
			

			string x = ele.Attributes["X"].InnerText;
			string y = ele.Attributes["Y"].InnerText;
			Point p = new Point(clsPub.ToInt(x),clsPub.ToInt(y));
			m_viewCell.StartP = p ;

			if(ele.Attributes.GetNamedItem("ID") != null)
			{
				string strID = ele.Attributes["ID"].InnerText;
				ID = clsPub.ToInt(strID);
			}

			// Every child must be an element with ParaName and Value attributes; only the value is
			// taken, while layout and tab order come from the definition.
			foreach(object  o in ele.ChildNodes)
			{
				XmlElement childEle=(XmlElement)o;

				string p_name = childEle.Attributes ["ParaName"].InnerText ;
				string p_value = childEle.Attributes ["Value"].InnerText ;

				for(int i=0;i<ParaList.Count;i++)
				{
					clsBasePara para = (clsBasePara)ParaList[i];
					if(para.Name == p_name)
					{
						para.Value = p_value;
						break;
					}
				}		
			}

			RefreshViewCell();
		}

		protected  void LoadIcobyName(string Name)
		{
			// Clearing first keeps a reload from duplicating parameters.
			m_paraList.Clear();
			m_name = Name;			
			string Path = clsPub.Path + @"System\ProjectIco\IcoFile\" + m_name + ".xml";
			if(File.Exists(Path))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Path);
				XmlElement ele = doc.DocumentElement;
				LoadPara(ele);
			}
			else
			{
				// With no file the list stays empty and the image name becomes "Null"; tag, small
				// image name and ID keep their earlier values.
				m_icoName = "Null";
				m_wffs = "";
			}
		}
		
		private void LoadPara(XmlElement ele)
		{
			// The file's own Name attribute replaces the requested name.
			m_name = ele.Attributes ["Name"].InnerText ;
			m_icoName = ele.Attributes ["IcoName"].InnerText ;
			m_wffs = ele.Attributes ["Wffs"].InnerText ;

			if(ele.Attributes ["SmallIcoName"] != null) m_smallIcoName = ele.Attributes ["SmallIcoName"].InnerText ;
			if(ele.Attributes ["Tag"] != null) m_tag = ele.Attributes ["Tag"].InnerText ;

			// X, Y, ParaName, Value, Align, TabIndex and ToolTip are required; SmallIcoName, Tag,
			// ID, ShowBorder, FixWidth, ParaKind and ParaClass may be absent.
			string x = ele.Attributes["X"].InnerText;
			string y = ele.Attributes["Y"].InnerText;
			Point p = new Point(clsPub.ToInt(x),clsPub.ToInt(y));
			m_viewCell.StartP = p ;

			if(ele.Attributes.GetNamedItem("ID") != null)
			{
				string strID = ele.Attributes["ID"].InnerText;
				ID = clsPub.ToInt(strID);
			}

			foreach(object  o in ele.ChildNodes)
			{
				XmlElement childEle=(XmlElement)o;
				
				string p_name = childEle.Attributes ["ParaName"].InnerText ;
				string p_value = childEle.Attributes ["Value"].InnerText ;
				string p_align = childEle.Attributes ["Align"].InnerText ;
				string p_x = childEle.Attributes ["X"].InnerText ;
				string p_y = childEle.Attributes ["Y"].InnerText ;
				// Each parameter is created with this icon as its owner.
				clsPara para = new clsPara (p_name, p_value , this);

				string p_index = childEle.Attributes ["TabIndex"].InnerText ;
				para.TabIndex = clsPub.ToInt(p_index);

				para.Align = p_align ;
				para.LocationX = clsPub.ToInt(p_x);
				para.LocationY = clsPub.ToInt(p_y);

				para.ToolTip = childEle.Attributes["ToolTip"].InnerText;

				if(childEle.Attributes.GetNamedItem("ShowBorder") != null)
				{
					string p_showBorder = childEle.Attributes ["ShowBorder"].InnerText ;
					para.ShowBorder = clsPub.ToInt(p_showBorder);
				}
				if(childEle.Attributes.GetNamedItem("FixWidth") != null)
				{
					string p_fixWidth = childEle.Attributes ["FixWidth"].InnerText ;
					para.FixWidth = clsPub.ToInt(p_fixWidth);
				}
				
				if(childEle.Attributes.GetNamedItem("ParaKind") != null)
				{
					para.ParaKind =childEle.Attributes["ParaKind"].InnerText.ToString();
				}


				if(childEle.Attributes.GetNamedItem("ParaClass") != null)
				{
					para.ParaClass = childEle.Attributes ["ParaClass"].InnerText .ToString();
				}
				
				m_paraList.Add(para);
			}

		}
		
		public void Draw(Graphics gs)
		{
			Draw(gs,false);
		}

		public void RefreshViewCell()
		{
			// The image is opened only to read its size and is disposed at once; a missing file
			// gives a 10×10 cell.
			string path = clsPub.Path + @"System\ProjectIco\Ico\" + m_icoName;

			if(m_smallIcoName!="" && ShowSmallIco) path = clsPub.Path + @"System\ProjectIco\Ico\" + m_smallIcoName;

			if(File.Exists(path))
			{
				Image img = null;
				img = new Bitmap(path.Replace('\\','/'));
				
				m_viewCell.Width=img.Width;
				m_viewCell.Height = img.Height;
				
				img.Dispose();
				img=null;
			}
			else
			{
				m_viewCell.Width=10;
				m_viewCell.Height = 10;
			}
		}

		public void Draw(Graphics gs , bool drawBorder)
		{
			string path = clsPub.Path + @"System\ProjectIco\Ico\" + m_icoName;
			if(m_smallIcoName!="" && ShowSmallIco) path = clsPub.Path + @"System\ProjectIco\Ico\" + m_smallIcoName;

			// Recomputing the size on each call keeps the composite bitmap matched to whichever
			// image is now chosen.
			RefreshViewCell();

			//拼装图象
			Image img = null;
			if (File.Exists(path))
			{
				img = new Bitmap(path.Replace('\\','/'));
			}

			// Image and parameter text are composed off-screen at view-cell size, so text reaching
			// past the image is clipped before the copy to the target.
			Image Img = new Bitmap(m_viewCell.Width , m_viewCell.Height);
			Graphics g = Graphics.FromImage(Img);
			g.Clear(Color.White);

			if(img != null)
			{
				g.DrawImage(img,0,0);			
			}

			Pen pen = new Pen(Color.Red,1);


			// Parameter text is drawn only over the full image; the small image shows none.
			if(!ShowSmallIco || m_smallIcoName == "")
			{
				for(int i=0;i<m_paraList.Count;i++)
				{
					clsPara para = (clsPara)m_paraList[i];		
					// Active and selected parameters both get a red pen, the others gray.
					if(para == m_activePara) pen = new Pen(Color.Red,1);
					else if (para == m_selectedPara) pen = new Pen(Color.Red,1);
					else pen = new Pen(Color.Gray,1);
					
					Draw(g,para,pen);
				}
			}

			if(drawBorder)
			{
				// Width-1 and Height-1 keep the 1-pixel border inside the bitmap; a 100×40 cell
				// draws from (0,0) to (99,39).
				g.DrawRectangle(new Pen(Color.Gray,1),0,0,m_viewCell.Width-1,m_viewCell.Height-1);
			}
			// The translation places the composite at StartP; ResetTransform at the end also drops
			// any transform the caller had set.
			gs.TranslateTransform(m_viewCell.StartP.X,m_viewCell.StartP.Y);


			gs.DrawImage(Img,0,0);

			//绘制Tag
			if(m_smallIcoName!=""  && m_state == Project.IcoState.设计) 
			{
				string path1 = clsPub.Path + @"System\ProjectIco\Ico\" + m_smallIcoName;
				if(File.Exists(path1))
				{
					Image img1 = new Bitmap(path1.Replace('\\','/'));
					gs.DrawImage(img1 , m_viewCell.Width, 0);
				}				
			}
			gs.ResetTransform();

			g.Dispose();
			Img.Dispose();
			if(img != null) img.Dispose();
			pen.Dispose();
		}

		public void Draw(Graphics gs , clsPara para, Pen pen)
		{
			// Design mode shows the Var text and outlines it only when ShowBorder is 1; input mode
			// fills a gray background instead and draws 算量类 parameters in blue.
			if(m_state ==Project.IcoState.设计)
			{
				string str = para.Var;
				Rectangle rec = GetParaRect(para,gs);
				Font Fot =new  Font("Arial",9);
				gs .DrawString (str , Fot, Brushes.Black, rec);
				if(para.ShowBorder == 1)gs.DrawRectangle(pen,rec);
			}
			else
			{
				if(!m_onlyShowParaName)
				{
					string str = para.Value;
					Rectangle rec = GetParaRect(para,gs);
					if(para.ShowBorder == 1)
					{
						gs.FillRectangle(Brushes.Gainsboro,rec);
					}

					Font Fot =new  Font("Arial",9);
					if(para.ParaClass ==Project.enumParaClass.算量类.ToString()) 
						gs.DrawString (str , Fot, Brushes.Blue, rec);
					else
						gs.DrawString (str , Fot, Brushes.Black, rec);
				}
				else
				{
					string str = para.Name;
					Rectangle rec = GetParaRect(para,gs);
					Font Fot =new  Font("Arial",9);
					gs .DrawString (str , Fot, Brushes.Black, rec);
				}
			}
		}

		public void DrawBorder(Graphics gs ,Pen pen)
		{
			// Same inset as Draw's border, and it likewise resets the caller's transform
			// afterwards.
			gs.TranslateTransform(m_viewCell.StartP.X,m_viewCell.StartP.Y);
			gs.DrawRectangle(pen,0,0,m_viewCell.Width-1,m_viewCell.Height-1);
			gs.ResetTransform();
		}

		public void DrawBorder(Graphics gs)
		{
			Pen pen = new Pen(Color.Gray,1);
			DrawBorder(gs ,pen);
		}

		public bool ActivedPara(Graphics gs, int x , int y)
		{
			// No hit testing while the small image is shown, which matches Draw hiding the
			// parameters.
			if(ShowSmallIco) return false;

			// Parameter rectangles are relative to the icon, so canvas coordinates are shifted by
			// StartP first.
			int newX = x - m_viewCell.StartP.X;
			int newY = y -m_viewCell.StartP.Y;

			for(int i=0;i<m_paraList.Count;i++)
			{
				clsPara para = (clsPara)m_paraList[i];

				string str;
				if(m_state == Project.IcoState.设计)
					str = para.Name;
				else
					str = para.Value;

				Rectangle rec = GetParaRect(para,gs);

				// The first hit in list order wins; each miss clears the active parameter, so a
				// call with no hit leaves it null.
				if(rec.Contains(newX,newY))
				{
					m_activePara = para;
					return true;
				}
				else
				{
					m_activePara =null;
				}
			}

			return false;
		}

		public  void SelectPara()
		{
			if(m_activePara!=null)
			{
				// A null active parameter clears the selection, so clicking empty space deselects.
				m_selectedPara = m_activePara;
			}
			else
			{
				m_selectedPara = null;
			}
		}

		public  void MovePara(int x, int y)
		{
			// Takes icon-local coordinates as given and needs a selected parameter.
			m_selectedPara.LocationX = x;
			m_selectedPara.LocationY = y;

		}

		public void ChangeActiveParaLocation(int x , int y)
		{
			// Converts canvas coordinates; with StartP (100,50) and mouse (130,70) the location
			// becomes (30,20).
			m_activePara.LocationX = x-m_viewCell.StartP.X;
			m_activePara.LocationY = y - m_viewCell.StartP.Y;	
		}

		public void AddPara()
		{
			// Repeated calls add several parameters named "Null"; lookups by name then reach the
			// first one.
			clsPara p = new clsPara ("Null","Null" ,this );
			m_paraList.Add(p);
		}

		public void DynamicChangePara(string paraVar)
		{						
			// Live edit while typing: 设计 changes Var and 输入 changes Value, with no duplicate
			// check; other states change nothing. A selection is required.
			if(m_state == Project.IcoState.设计)
			{
				m_selectedPara.Var = paraVar ;
			}
			else if(m_state == Project.IcoState.输入)
			{
				m_selectedPara.Value  = paraVar ;
			}
		}

		/// <summary>
		/// Commit of an edit; in 设计 the name is checked against every parameter, the selected one
		/// included, so re-entering the current name also fails with the warning and returns false.
		/// </summary>
		public bool EnterChangePara(string paraVar)
		{
			if(m_state == Project.IcoState.设计)
			{				
				if(!HaveSameNamePara(paraVar))
				{
					if(m_selectedPara != null)
						m_selectedPara.Name  = paraVar ;	
				}
				else
				{
					clsPub.ShowWarning("同名参数已经存在，请重新输入！");
					return false;
				}
			}
			else if(m_state == Project.IcoState.输入)
			{
				if(m_selectedPara != null)
					m_selectedPara.Value  = paraVar ;
			}
			// True also when nothing is selected or the state is neither mode.
			return true;
		}

		public bool  HaveSameNamePara(string Name)
		{
			for(int i=0;i<m_paraList.Count;i++)
			{
				clsPara para = (clsPara)m_paraList[i];
				if(para.Name == Name) return true;
			}
			return false;
		}

		public void Save()
		{
			// Overwrites the definition file, so this instance's values, position and ID become
			// what every later load starts from.
			string path = clsPub.Path + @"System\ProjectIco\IcoFile\" + m_name + ".xml";


			XmlDocument doc = new XmlDocument();

			XmlElement ele = GetIcoElement(doc);
			doc.AppendChild(ele);
			doc.Save(path);
		}

		public XmlElement GetIcoElement(XmlDocument doc)
		{
			XmlElement ele = doc.CreateElement ("ProjectIco");

			XmlAttribute AttriName = doc.CreateAttribute("Name");
			AttriName.InnerText = m_name;
			ele.Attributes.Append(AttriName);

			XmlAttribute AttriIcoName = doc.CreateAttribute("IcoName");
			AttriIcoName.InnerText = m_icoName;
			ele.Attributes.Append(AttriIcoName);

			XmlAttribute AttriWffs = doc.CreateAttribute("Wffs");
			AttriWffs.InnerText = m_wffs;
			ele.Attributes.Append(AttriWffs);

			XmlAttribute AttriX = doc.CreateAttribute("X");
			AttriX.InnerText = m_viewCell.StartP.X.ToString();
			ele.Attributes.Append(AttriX);

			XmlAttribute AttriY = doc.CreateAttribute("Y");
			AttriY.InnerText = m_viewCell.StartP.Y.ToString();
			ele.Attributes.Append(AttriY);

			// ID, SmallIcoName and Tag are always written, even when empty, so a reload reads them
			// back as "".
			XmlAttribute AttriID = doc.CreateAttribute("ID");
			AttriID.InnerText = ID.ToString();
			ele.Attributes.Append(AttriID);

			XmlAttribute AttriSmallIco = doc.CreateAttribute("SmallIcoName");
			AttriSmallIco.InnerText = m_smallIcoName;
			ele.Attributes.Append(AttriSmallIco);

			XmlAttribute AttriTag = doc.CreateAttribute("Tag");
			AttriTag.InnerText = m_tag;
			ele.Attributes.Append(AttriTag);

			for(int i=0;i<m_paraList.Count;i++)
			{
				clsPara para = (clsPara)m_paraList[i];
				XmlElement cEle = doc.CreateElement("Para");

				XmlAttribute Attriname = doc.CreateAttribute("ParaName");
				Attriname.InnerText = para.Name;
				cEle.Attributes.Append(Attriname);

				XmlAttribute Attrivar = doc.CreateAttribute("Value");
				Attrivar.InnerText = para.Value;
				cEle.Attributes.Append(Attrivar);

				XmlAttribute Attriindex = doc.CreateAttribute("TabIndex");
				Attriindex.InnerText = para.TabIndex.ToString();
				cEle.Attributes.Append(Attriindex);

				XmlAttribute AttriX1 = doc.CreateAttribute("X");
				AttriX1.InnerText = para.LocationX.ToString();
				cEle.Attributes.Append(AttriX1);

				XmlAttribute AttriY1 = doc.CreateAttribute("Y");
				AttriY1.InnerText = para.LocationY.ToString();
				cEle.Attributes.Append(AttriY1);

				XmlAttribute AttriAlign = doc.CreateAttribute("Align");
				AttriAlign.InnerText = para.Align;
				cEle.Attributes.Append(AttriAlign);

				XmlAttribute AttriToolTip = doc.CreateAttribute("ToolTip");
				AttriToolTip.InnerText = para.ToolTip;
				cEle.Attributes.Append(AttriToolTip);

				XmlAttribute AttriShowBorder = doc.CreateAttribute("ShowBorder");
				AttriShowBorder.InnerText = para.ShowBorder.ToString();
				cEle.Attributes.Append(AttriShowBorder);

				XmlAttribute AttriFixWidth = doc.CreateAttribute("FixWidth");
				AttriFixWidth.InnerText = para.FixWidth.ToString();
				cEle.Attributes.Append(AttriFixWidth);

				XmlAttribute AttriParaKind = doc.CreateAttribute("ParaKind");
				AttriParaKind.InnerText = para.ParaKind.ToString();
				cEle.Attributes.Append(AttriParaKind);

				XmlAttribute AttriParaClass = doc.CreateAttribute("ParaClass");
				AttriParaClass.InnerText = para.ParaClass.ToString();
				cEle.Attributes.Append(AttriParaClass);

				ele.AppendChild(cEle);				
			}

			return ele;		
		}

		public void LoadImg()
		{
			OpenFileDialog ope = new OpenFileDialog();

			// Only the chosen file name is kept and the path is rebuilt under the Ico folder; if
			// the file is not in that folder, the size stays as it was.
			ope.FileName = clsPub.Path + @"System\ProjectIco\Ico\" + @"*.*";
			ope.Filter = "图象文件(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
			DialogResult dr= ope.ShowDialog();
			
			if(dr == DialogResult.OK)
			{
				string FileName = System.IO.Path.GetFileName(ope.FileName);
				m_icoName=FileName;

				string path = clsPub.Path + @"System\ProjectIco\Ico\" + m_icoName;
				if(File.Exists(path))
				{
					Image img = new Bitmap(path.Replace('\\','/'));
					m_viewCell.Width = img.Width;
					m_viewCell.Height = img.Height;
				}
			}			
		}

		public void LoadSmallImg()
		{
			OpenFileDialog ope = new OpenFileDialog();

			ope.FileName = clsPub.Path + @"System\ProjectIco\Ico\" + @"*.*";
			ope.Filter = "图象文件(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
			DialogResult dr= ope.ShowDialog();
			
			if(dr == DialogResult.OK)
			{
				string FileName = System.IO.Path.GetFileName(ope.FileName);
				// The size is not refreshed here; the next Draw or RefreshViewCell picks it up.
				m_smallIcoName=FileName;
			}
		}

		public void ClearSmallImg()
		{
			// An empty name turns off small-image drawing, and Save writes it as "".
			m_smallIcoName = "";
		}

		public Rectangle GetParaRect(Graphics gs)
		{
			// Needs a selected parameter.
			return GetParaRect(m_selectedPara,gs);
		}

		public Rectangle GetParaRect(clsPara para ,Graphics gs)
		{
			Rectangle rect = new Rectangle(0,0,10,10);

			if(m_state == Project.IcoState.设计)
			{
				string str = para.Var;
				Size size = clsPub.GetStringSize(gs,str);
				rect = new Rectangle( para.LocationX ,para.LocationY,size.Width ,size.Height  );
				}
			else
			{
				// In input mode an empty value, or OnlyShowParaName, makes the name's text set the
				// width.
				string name = para.Name;
				string value = para.Value;			
				if(value == "") value = para.Name;
				if(OnlyShowParaName) value = para.Name;

				// The name's width is the anchor; with LocationX 20, name width 40 and value width
				// 25, 居右 gives X = 20+40-25 = 35 and 居中 gives 20+20-12 = 28 (integer halves).
				Size size1 = clsPub.GetStringSize(gs,name);
				Size size = clsPub.GetStringSize(gs,value);
				
				// A positive FixWidth replaces the measured width in both the alignment offset and
				// the rectangle.
				if(para.FixWidth >0)
				{
					size.Width = para.FixWidth;
				}
				Point p = new Point();
				if(para.Align == "居左")
				{
					p.X = para.LocationX;
					p.Y = para.LocationY;
				}
				else if(para.Align == "居右")
				{
					p.X =para.LocationX + size1.Width - size.Width;
					p.Y =para.LocationY;
				}
				else if(para.Align == "居中")
				{
					p.X =para.LocationX + size1.Width/2 - size.Width/2;
					p.Y =para.LocationY;
				}
				// Any other Align string leaves the point at (0,0) of the icon.
				rect = new Rectangle(p.X , p.Y , size.Width+2 , size.Height ); 
				}

			// Widths under 15 become a 15×15 box, which also sets the height to 15 whatever the
			// text height.
			if(rect.Width < 15) 
			{
				rect.Width = 15;
				rect.Height = 15;
			}

			return rect;
		}

		public bool IsEndPara() 
		{
			if(m_selectedPara != null)
			{
				// True when nothing is selected or no parameter has a higher TabIndex.
				int index = m_selectedPara.TabIndex;

				for(int i=0;i<m_paraList.Count;i++)
					if(((clsPara)m_paraList[i]).TabIndex > index)
						return false;
			}

			return true;
		}

		public clsPara GetNextPara() 
		{
			if(m_selectedPara != null)
			{
				// Moves to TabIndex+1 and wraps to TabIndex 1 when there is none, so a gap in the
				// numbering also wraps; returns null with no selection or no TabIndex 1.
				int index = m_selectedPara.TabIndex;
				for(int i=0;i<m_paraList.Count;i++)
					if(((clsPara)m_paraList[i]).TabIndex == index+1)
					{
						m_selectedPara =((clsPara)m_paraList[i]);
						return m_selectedPara ;
					}

				for(int i=0;i<m_paraList.Count;i++)
					if(((clsPara)m_paraList[i]).TabIndex == 1)
					{
						m_selectedPara =((clsPara)m_paraList[i]);
						return m_selectedPara ;
					}
			}

			return null;
		}

		public clsPara GetBeforePara() 
		{
			if(m_selectedPara != null)
			{
				int index = m_selectedPara.TabIndex;
				// With no TabIndex-1 it falls back to TabIndex 1, not the last, so from 1 it stays
				// on 1 unless a 0 exists.
				for(int i=0;i<m_paraList.Count;i++)
					if(((clsPara)m_paraList[i]).TabIndex == index-1)
					{
						m_selectedPara =((clsPara)m_paraList[i]);
						return m_selectedPara ;
					}

				for(int i=0;i<m_paraList.Count;i++)
					if(((clsPara)m_paraList[i]).TabIndex == 1)
					{
						m_selectedPara =((clsPara)m_paraList[i]);
						return m_selectedPara ;
					}
			}

			return null;

		}

		public clsPara GetFirstPara()
		{
			// Also makes the found parameter the selection.
			for(int i=0;i<m_paraList.Count;i++)
				if(((clsPara)m_paraList[i]).TabIndex == 1)
				{
					m_selectedPara =((clsPara)m_paraList[i]);
					return m_selectedPara ;
				}

			return null;
		}

		public bool Contains(int x , int y)
		{
			// Rectangle.Contains includes the left and top edges and excludes the right and bottom
			// ones.
			Rectangle rect = new Rectangle(m_viewCell.StartP.X , m_viewCell.StartP.Y, m_viewCell.Width , m_viewCell.Height);
			if(rect.Contains(x,y)) return true;
			else return false;
		}

		public void DelPara()
		{
			if(m_selectedPara != null)
			{
				// The selected and active fields still point at the removed parameter afterwards.
				m_paraList.Remove(m_selectedPara);
			}
		}

		public void InputParaValue(string p_name , string p_value)
		{
			// Unlike the constructors, this and SetParaValue set every parameter with the name,
			// not just the first.
			for(int i=0;i<ParaList.Count;i++)
			{
				clsBasePara para  = (clsBasePara)ParaList[i];
				if(para.Name==p_name)
					 para.Value=p_value;
			}
		}

		public clsPara GetSamePara(clsPara p_para)
		{
			for(int i=0;i<m_paraList.Count;i++)
			{
				clsPara para = (clsPara)m_paraList[i];
				if(para.Name == p_para.Name) return para;
			}

			return null;
		}

		public string  GetParaValue(string p_paraName)
		{
			for(int i=0;i<m_paraList.Count;i++)
			{
				clsBasePara para = (clsBasePara)m_paraList[i];
				if(para.Name == p_paraName) return para.Value;
			}

			// A missing name returns "", the same as a parameter whose value is empty.
			return "";
		}

		public void SetParaValue(string p_paraName , string p_paraValue)
		{
			for(int i=0;i<m_paraList.Count;i++)
			{
				clsBasePara para = (clsBasePara)m_paraList[i];
				if(para.Name == p_paraName)
					para.Value = p_paraValue;
			}
		}

		/// <summary>
		/// Gives "Name|a=1,b=2", the form the string constructor parses; an empty list gives
		/// "Name|", which parses to no pairs. Names and values must avoid ',', '=' and '|' to parse
		/// back the same.
		/// </summary>
		public override string ToString()
		{
			string str="";
			for(int i=0;i<m_paraList.Count;i++)
			{
				if(str != "") str += ",";
				clsBasePara para = (clsBasePara)m_paraList[i];
				str += (para.Name + "=" + para.Value.ToString());
			}

			return Name + "|"+ str;
		}
	}
}
