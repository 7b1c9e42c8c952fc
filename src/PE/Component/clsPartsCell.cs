/*
 * Shows a clsParts group of icons inside a Panel that holds a drawing PictureBox, two scroll bars,
 * a small preview PictureBox and an inline TextBox editor. Painting calls clsParts.Draw and then
 * sets the scroll bars from the group's bounds; scrolling moves every icon through Move. Mouse
 * handling depends on State: in 设计 a drag moves the active icon, in other states it pans all
 * icons, and a click either opens the editor over a selected parameter (输入) or raises IcoSelected.
 * Each edit is written to SelectedPara.Value and raises ParaVarChanged, and the Enter, Right and
 * Left keys step through parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using PE.Parts;
using PE.Ico;

///用于描述ICO的图形构件
namespace PE.Component
{
	/// <summary>
	/// 基本的ICO产生装饰用图形方框，4个方向可以调节大小！
	/// 接受ICO文本包装成ICO对象
	/// 可以接受名称产生系统中的第一个符合名称的ICO
	/// 1、新建ICO
	/// 2、第一次设计，以第一图元StartP，和End确定方框
	/// </summary>
	public class clsPartsCell
	{
		/// <summary>
		/// True between a press and a release on the drawing box; OnMouseMove drags or pans only
		/// while it is set.
		/// </summary>
		private bool m_mouseDown=false;
		/// <summary>
		/// X offset from the active icon's StartP to the press point, taken in OnMouseDown so a
		/// drag keeps the grab point under the cursor; m_dragH_Ico holds the Y offset.
		/// </summary>
		private int m_dragW_Ico=0;
		private int m_dragH_Ico=0;
		/// <summary>
		/// Last mouse position; panning updates it after each move, so each step shifts the icons
		/// only by the change since the previous event.
		/// </summary>
		private int m_mouseDownX=0;
		private int m_mouseDownY=0;

		private System.Windows.Forms.ToolTip m_toolTip=new ToolTip();

		/// <summary>
		/// Starts in 输入, where clicks open the inline editor and no red selection border is drawn.
		/// </summary>
		private Project.IcoState m_state=Project.IcoState.输入;
		/// <summary>
		/// Read only when Enter is pressed on rebar text that has no grade marker: "一级钢", "二级钢",
		/// "三级钢" and "冷轧扭" pick WithStr_A, B, C and L, and any other value falls back to WithStr_B.
		/// </summary>
		private string m_DefaultRate="二级钢";
		/// <summary>
		/// Supplies the four grade marker strings that OnTextKeyDown checks for and inserts.
		/// </summary>
		private PE.Sys.clsSystemSetup m_sys=new PE.Sys.clsSystemSetup();

		//为编辑器提供保存文件名的机会
		public clsPartsCell(string p_name)
		{
			InitializeComponent();
			m_parts=new clsParts(p_name,this);
			m_parts.ChangeMainParaSetup +=new EventHandler(OnChangeMainParaSetup);
		}

		//根据保存的文件打开
		public clsPartsCell(string p_name,string p_savePath,int p_ID)
		{
			InitializeComponent();
			m_parts=new clsParts(p_name,this,p_savePath,p_ID);
			m_state=Project.IcoState.输入;
			m_parts.ChangeMainParaSetup +=new EventHandler(OnChangeMainParaSetup);
		}

		//初始加载
		public clsPartsCell(clsParts parts)
		{
			// Uses the given clsParts as it is; unlike the other constructors, this one does not
			// attach OnChangeMainParaSetup.
			m_parts=parts;

			InitializeComponent();
		} 
		
		public clsParts Parts
		{
			get{return this.m_parts;}
		}

		#region 属性
		public string DefaultRate
		{
			get{ return this.m_DefaultRate;}
			set{this.m_DefaultRate=value;}
		}
		//容器控件
		public System.Windows.Forms.Control Cell
		{
			// The Panel that holds every child control; the host adds it to its own form to show
			// the component.
			get{return this.m_box;}
		}
		//设置状态
		public Project.IcoState State
		{
			get{return this.m_state;}
			set{ this.m_state=value;}
		}
		//返回构件的起始点，合并所有图元的起始点区最左和最上的点作为起点
		public System.Drawing.Point StartP
		{
			get
			{
				// Minimum X and minimum Y over all icons' StartP; with no icons the result is
				// (0,0). Example: icons at (10,50) and (30,20) give (10,20).
				int x=0;
				int y=0;

				//ICO构件坐标起始点的X，Y
				for(int i=0;i<this.m_parts.IcoList.Count;i++)
				{
					clsPartsIco picObj=(clsPartsIco)m_parts.IcoList[i];
					if(i==0)
					{
						x=picObj.ViewCell.StartP.X;
						y=picObj.ViewCell.StartP.Y;
					}
					
					if(picObj.ViewCell.StartP.X<x){x=picObj.ViewCell.StartP.X;}
					if(picObj.ViewCell.StartP.Y<y){y=picObj.ViewCell.StartP.Y;}
				}
				return new Point(x,y);
			}
		}
		//返回构件的高度和宽度，合并所有图元的大小区最左和最上，最下和最右的点即为构件的高度和宽度
		public System.Drawing.Size Size
		{
			get
			{
				// Takes the smallest StartP X and Y and the largest single Width and Height, then
				// adds the absolute minimum to each. Example: icons at (10,50) sized 100x40 and
				// (30,20) sized 80x60 give x=10, y=20, w=100, h=60, so Size is 110x80; with no
				// icons it is 0x0.
				int x=0;
				int y=0;
				int w=0;
				int h=0;

				//ICO构件坐标高度和宽度
				for(int i=0;i<this.m_parts.IcoList.Count;i++)
				{
					clsPartsIco picObj=(clsPartsIco)m_parts.IcoList[i];
					if(i==0)
					{
						x=picObj.ViewCell.StartP.X;
						y=picObj.ViewCell.StartP.Y;
						w=picObj.ViewCell.Width;
						h=picObj.ViewCell.Height;
					}
					
					if(picObj.ViewCell.StartP.X<x){x=picObj.ViewCell.StartP.X;}
					if(picObj.ViewCell.StartP.Y<y){y=picObj.ViewCell.StartP.Y;}
					if(picObj.ViewCell.Width>w){w=picObj.ViewCell.Width;}
					if(picObj.ViewCell.Height>h){h=picObj.ViewCell.Height;}
				}

				return new Size(System.Math.Abs(x)+w, System.Math.Abs(y)+h);
			}
		}
		//设置该构建的显示方式
		public bool Visible
		{
			// Write-only; it changes only the Panel's visibility and leaves the icons untouched.
			set{m_box.Visible=value;}
		}
		#endregion

		/// <summary>
		/// Icon shown in the preview box; it is null until RefreshViewWindows(string) builds it,
		/// and OnPain_view draws nothing while it is null.
		/// </summary>
		private PE.Ico.clsIco m_viewIco;//Graph View;
		#region 界面
	/*PictureBox结构如下：
		box
			|picture		显示编辑
				 |text			编辑文本
			|view				显示原型
		其中：编辑窗口显示protoIco,原型窗口显示viewIco	
	*/
		private Panel m_box;
		private HScrollBar m_sbrH;
		private VScrollBar m_sbrV;
		private PictureBox m_pic;//Show height‘d ICO
		private System.Windows.Forms.PictureBox m_pic_view;


		private PE.Parts.clsParts m_parts;
		private TextBox m_text;


		/// <summary>
		/// Builds the child controls at the Panel's default size; the anchors then stretch the
		/// drawing box and scroll bars with the Panel and keep the preview box at the bottom right.
		/// m_pic_view is added first, so it sits above m_pic, and m_text is a child of m_pic, so
		/// its position is in m_pic coordinates.
		/// </summary>
		private void InitializeComponent()
		{
			//details form
			this.m_box=new System.Windows.Forms.Panel();
			this.m_sbrH=new System.Windows.Forms.HScrollBar();
			this.m_sbrV=new System.Windows.Forms.VScrollBar();
			this.m_pic=new System.Windows.Forms.PictureBox();
			this.m_pic_view=new System.Windows.Forms.PictureBox();

			//details form
			m_box.Controls.Add(this.m_pic_view);
			m_box.Controls.Add(this.m_pic);
			m_box.Controls.Add(this.m_sbrH);
			m_box.Controls.Add(this.m_sbrV);

			m_sbrH.Left=0;
			m_sbrH.Top=this.m_box.Height-m_sbrH.Height;
			m_sbrH.Width=this.m_box.Width-m_sbrV.Width;
			m_sbrH.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Bottom;
			m_sbrH.SmallChange=20;
			m_sbrH.Scroll+=new ScrollEventHandler(On_Scroll);

			m_sbrV.Left=this.m_box.Width-m_sbrV.Width;
			m_sbrV.Top=0;
			m_sbrV.Height=this.m_box.Height-m_sbrH.Height;
			m_sbrV.SmallChange=20;
			m_sbrV.Anchor=AnchorStyles.Bottom|AnchorStyles.Top|AnchorStyles.Right;
			m_sbrV.Scroll+=new ScrollEventHandler(On_Scroll);

			m_pic.BackColor=System.Drawing.Color.White;
			m_pic.Left=0;
			m_pic.Top=0;
			m_pic.Width=this.m_box.Width-m_sbrV.Width;
			m_pic.Height=this.m_box.Height-m_sbrH.Height;
			m_pic.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top|AnchorStyles.Bottom;

			m_pic_view.BorderStyle=System.Windows.Forms.BorderStyle.None;
			m_pic_view.BackColor=System.Drawing.Color.White;
			m_pic_view.Anchor=System.Windows.Forms.AnchorStyles.Right|AnchorStyles.Bottom;
			m_pic_view.Visible=false;
			m_pic_view.Paint+=new System.Windows.Forms.PaintEventHandler (OnPain_view);
			//text

			this.m_text=new TextBox();
			this.m_text.BorderStyle=BorderStyle.None;
			this.m_text.Font=new System.Drawing.Font("Arial",9);
			m_text.Location=new System.Drawing.Point(79, 21);
			m_text.Name="m_text";
			m_text.TabIndex=1;
			m_text.Text="";
			m_text.Visible=false;
			m_text.KeyDown+=new KeyEventHandler(OnTextKeyDown);
			m_text.TextChanged+=new EventHandler(OnTextChanged);
			m_text.Enter+=new EventHandler(OnTextEnter);

			//Add to picture
			m_pic.Controls.Add(this.m_text);

			m_pic.Click+=new EventHandler(OnClick);
			m_pic.Paint+=new PaintEventHandler(OnPain);
			m_pic.MouseUp+=new MouseEventHandler(OnMouseUp);
			m_pic.DoubleClick+=new EventHandler(OnDoubleClick);
			m_pic.MouseMove+=new MouseEventHandler(OnMouseMove);
			m_pic.MouseDown+=new System.Windows.Forms.MouseEventHandler(OnMouseDown);
		}

		/// <summary>
		/// Passes the name to clsParts and repaints; DelIco below does not repaint.
		/// </summary>
		public void AddIco(string Name)
		{
			//增加新的ico
			m_parts.AddIco(Name);
			this.Refresh();
		}

		public void DelIco()
		{
			m_parts.DelIco();
		}

		public void Refresh()
		{
			m_pic.Refresh();
		}

		/// <summary>
		/// Acts only while both scroll values lie strictly between -400 and 400. It moves the group
		/// so that its StartP becomes the negated scroll values, e.g. H 50 and V -30 move it to
		/// (-50,30), which mirrors OnPain setting each Value to -StartP.
		/// </summary>
		private void On_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			//之所以放在这里是因为正常加载时，老系统中还没有这2个属性设置，会引起错误
			if (m_sbrH.Value < 400 && m_sbrH.Value > -400 && m_sbrV.Value < 400 && m_sbrV.Value > -400)
			{
				int nX = 0;
				int nY = 0;
				nX = -m_sbrH.Value;
				nY = -m_sbrV.Value;

				System.Drawing.Point point = new Point(nX, nY);
				this.Move(point);
				m_pic.Refresh();
			}
		}
		//移动构件的坐标到主新的起始点
		public void Move(System.Drawing.Point p_newPoint)
		{
			// Shifts every icon by the same offset, so their layout is kept and the group's
			// minimum corner lands on p_newPoint. Example: StartP (10,20) and a target of (0,0)
			// move each icon by (-10,-20).
			System.Drawing.Point point = this.StartP;
			int offsetX = p_newPoint.X - point.X;
			int offsetY = p_newPoint.Y - point.Y;

			for (int i = 0; i < this.m_parts.IcoList.Count; i++)
			{
				clsPartsIco picObj = (clsPartsIco)m_parts.IcoList[i];
				System.Drawing.Point newStartP = new Point(picObj.ViewCell.StartP.X + offsetX, picObj.ViewCell.StartP.Y + offsetY);
				picObj.ViewCell.StartP = newStartP;
			}
		}

		//清空画布
		public void Clear()
		{
			// Paints white straight onto the screen outside the Paint cycle, so the next repaint
			// draws the icons back.
			Graphics g = m_pic.CreateGraphics();
			g.Clear(Color.White);
		}

		//切换构件窗口的显示
		public void ViewIcoCell()
		{
			// Cell is m_box, so this toggles the whole Panel.
			Cell.Visible = !Cell.Visible;
		}
		#endregion
		#region 事件
		/// <summary>
		/// Raised by OnTextChanged after every edit, with the selected parameter's name and its new
		/// value.
		/// </summary>
		public event EventHandlerParaVarChanged ParaVarChanged;
		private void OnPain(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws all icons first; in any state other than 输入, the selected icon then gets a 1
			// px red border.
			m_parts.Draw(e.Graphics);

			//绘制当前主图元
			if (this.m_state != Project.IcoState.输入 && this.m_parts.SelectedIco != null)
			{
				this.m_parts.SelectedIco.DrawBorder(e.Graphics, new Pen(Color.Red, 1f));
			}

			// The scroll handler is detached while the range and value are reset from the current
			// bounds, then reattached. The range runs from minus to plus Size on each axis and
			// Value is -StartP, e.g. StartP (-50,30) gives H 50 and V -30.
			this.m_sbrH.Scroll -= new ScrollEventHandler(On_Scroll);
			this.m_sbrV.Scroll -= new ScrollEventHandler(On_Scroll);

			Point startPoint = this.StartP;
			Size size = this.Size;

			this.m_sbrH.Minimum = -size.Width;
			this.m_sbrH.Maximum = size.Width;

			this.m_sbrV.Minimum = -size.Height;
			this.m_sbrV.Maximum = size.Height;

			this.m_sbrH.Value = -startPoint.X;
			this.m_sbrV.Value = -startPoint.Y;

			this.m_sbrH.Scroll += new ScrollEventHandler(On_Scroll);
			this.m_sbrV.Scroll += new ScrollEventHandler(On_Scroll);
		}

		private void OnPain_view(object sender, PaintEventArgs e)
		{ 
			if (m_viewIco != null)
			{
				// After the icon, draws a gray L-shaped mark in each corner, 12 px long and 4 px
				// thick, then a 2 px gray frame inset by 4 px.
				m_viewIco.Draw(e.Graphics);

				//左相
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(0, 0, 4, 12));
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(0, 0, 12, 4));

				//右上
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(m_pic_view.Width - 12, 0, 12, 4));
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(m_pic_view.Width - 4, 0, 4, 12));
			
				//左下
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(0, m_pic_view.Height - 12, 4, 12));
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(0, m_pic_view.Height - 4, 12, 4));
 
				//右下
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(m_pic_view.Width - 12, m_pic_view.Height - 4, 12, 4));
				e.Graphics.FillRectangle(System.Drawing.Brushes.Gray, new Rectangle(m_pic_view.Width - 4, m_pic_view.Height - 12, 4, 12));

				e.Graphics.DrawRectangle(new Pen(Color.Gray, 2f), 4, 4, m_pic_view.Width - 8, m_pic_view.Height - 8);
			}
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The position goes to clsParts.MouseMove in every state, and the box repaints at the
			// end even when no button is held.
			if(m_parts==null){return;}
			Graphics g=m_pic.CreateGraphics();
			//设置图元移动的速度
			this.m_parts.MouseMove(g,e.X,e.Y);

			//拖动图元
			if(m_state==Project.IcoState.设计)
			{
				// In 设计 only the active icon follows the mouse, placed at the cursor minus the
				// grab offset. Example: a press at (100,80) on an icon at (90,60) gives an offset
				// of (10,20), so moving to (150,100) sets StartP to (140,80).
				if(m_mouseDown && m_parts.ActiveIco!=null)
				{
					int x=e.X-m_dragW_Ico;
					int y=e.Y-m_dragH_Ico;
					System.Drawing.Point p=new Point(x,y);
					this.m_parts.ActiveIco.ViewCell.StartP=p;
					this.m_pic.Refresh();
					//不能选中，否则画出文本参数框，setSelect后这里就会选中文本了
					this.m_parts.ActiveIco.Draw(g,true);
				}
			}
			else
			{
				if(m_mouseDown)
				{
					// In other states a held button pans every icon by the change since the last
					// event. Example: last (100,80) and now (105,78) shift all icons by (5,-2).
					int x=e.X-m_mouseDownX;
					int y=e.Y-m_mouseDownY;
					for(int t=0;t<m_parts.IcoList.Count;t++)
					{
						clsPartsIco pIco=(clsPartsIco)m_parts.IcoList[t];
						System.Drawing.Point p=new Point(pIco.ViewCell.StartP.X+x,pIco.ViewCell.StartP.Y+y);
						pIco.ViewCell.StartP=p;
					}					
					// Storing the new position makes the next step relative to this event rather
					// than to the press.
					m_mouseDownX=e.X;
					m_mouseDownY=e.Y;
				}
			}
			this.m_pic.Refresh();
			//打扫战场
			g.Dispose();
		}

		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_mouseDown=true;

			if(m_parts!=null && m_parts.ActiveIco!=null)
			{
				// Records where inside the active icon the press landed; with no active icon, the
				// previous offset stays.
				m_dragW_Ico=e.X-m_parts.ActiveIco.ViewCell.StartP.X;
				m_dragH_Ico=e.Y-m_parts.ActiveIco.ViewCell.StartP.Y;
			}

			//绘制主
			m_mouseDownX=e.X;
			m_mouseDownY=e.Y;
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_mouseDown=false;
		}
		private void OnClick(object sender, System.EventArgs e)
		{
			// With no parts or no active icon the click is ignored and the editor stays as it is.
			if(m_parts==null|| m_parts.ActiveIco==null){return;}
			//检查点击位置
			m_text.Visible=false;//隐藏文本
			Graphics g=m_pic.CreateGraphics();
			
			if(m_state==Project.IcoState.输入)
			{
				
				//比较点击位置选中点击的图元为主图元
				m_parts.Click(g);
				//选中命令
				if(this.m_parts.SelectedPara!=null)
				{
					// In 输入 the click may select a parameter, and if it does the inline editor
					// opens over it.
					ShowText();
				}
			}
			else if(m_state==Project.IcoState.设计)
			{
				//比较点击位置选中点击的图元为主图元
				m_parts.Click(g);
				//选中事件的处理
				if(this.m_parts.SelectedIco!=null && this.IcoSelected!=null)
				{
					// In 设计 and in any other state except 输入, IcoSelected is raised with the
					// selected icon as sender.
					IcoSelected(this.m_parts.SelectedIco,new EventArgs());
				}
				g.Dispose();
			}
			else
			{
				m_parts.Click(g);
				if(this.m_parts.SelectedIco!=null && this.IcoSelected!=null)
				{
					IcoSelected(this.m_parts.SelectedIco,new EventArgs());
				}
				g.Dispose();
			}
		}

		public event System.EventHandler IcoSelected;
		private void ShowText()
		{
			Graphics g=m_pic.CreateGraphics();

			//取出要显示的文本
			string v=m_parts.SelectedPara.Value;
			m_toolTip.SetToolTip(this.m_text,m_parts.SelectedPara.ToolTip);
			// GetParaRect is relative to the parent icon, so the icon's StartP is added to reach
			// m_pic coordinates. Example: a rect at (5,8) on an icon at (100,40) lands at
			// (105,48).
			System.Drawing.Rectangle rect=m_parts.SelectedPara.ParentIco.GetParaRect(g);
			rect.X=rect.X+m_parts.SelectedPara.ParentIco.ViewCell.StartP.X;
			rect.Y=rect.Y+m_parts.SelectedPara.ParentIco.ViewCell.StartP.Y;

			m_text.Width=rect.Width;
			m_text.Height=rect.Height;
			// When the value differs from the current text, this assignment runs OnTextChanged,
			// which writes it back to the parameter and resizes the box again.
			m_text.Text=v;
			m_text.Left=rect.X;
			m_text.Top=rect.Y;
			
			//show text
			m_text.Visible=true;
			//选中
			m_text.SelectionStart=1;
			// Select(0, Length) replaces the caret set on the line above, so the whole value is
			// selected and typing overwrites it.
			m_text.Select(0,m_text.Text.Length);
			m_text.Focus();
			//打扫战场
			g.Dispose();
		}

		private void OnTextChanged(object sender, System.EventArgs e)
		{

			Graphics g=m_pic.CreateGraphics();

			// Relies on SelectedPara being set, as it is whenever ShowText has opened the box. For
			// 钢筋信息 parameters in 输入, the text goes through GetStringBySwapRate, and setting the
			// new text runs this handler again for it.
			if(m_parts.SelectedPara.ParaKind==Project.ParaKind.钢筋信息.ToString() && m_state==Project.IcoState.输入)
			{
				//如果使用替换功能
				string theValue=m_text.Text;
				string theNewValue=App.clsFunction.GetStringBySwapRate(theValue);
				//判断是否进行替换
				if(theValue!=theNewValue)
				{
					//取需要置入的光标位置
					int start=m_text.SelectionStart;
					//将原值替换成新的值
					m_text.Text=theNewValue;
					//如果替换前后文本长度不等
					if(theNewValue.Length!=theValue.Length)
					{
						// When the swap changed the length, the caret moves back one; a caret at 0
						// is left where the assignment put it.
						start--;
					}
					//设置光标在替换前的位置
					if(start>0)
						m_text.SelectionStart=start;
				}
			}
			//将值反映到参数对象中
			string newValue=m_text.Text;			
			// Each edit is written straight to the parameter; the box is then refitted 1 px inside
			// the parameter's rectangle, which may have grown, and 8 px shorter.
			m_parts.SelectedPara.Value=newValue;
			//修改文本输入框的大小
			System.Drawing.Rectangle rect=m_parts.SelectedPara.ParentIco.GetParaRect(g);
			rect.X=rect.X+m_parts.SelectedPara.ParentIco.ViewCell.StartP.X;
			rect.Y=rect.Y+m_parts.SelectedPara.ParentIco.ViewCell.StartP.Y;

			m_text.Width=rect.Width-1;
			m_text.Height=rect.Height-8;
			m_text.Left=rect.X+1;
			m_text.Top=rect.Y+1;

			if(ParaVarChanged!=null)
			{
				ParaVarChanged(m_parts.SelectedPara.Name,m_parts.SelectedPara.Value);
			}
		}

		private void OnTextKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter ends editing of this parameter; in 输入, rebar text may first be rewritten and
			// checked.
			if(e.KeyCode==Keys.Return)
			{
				if(m_parts.SelectedPara.ParaKind==Project.ParaKind.钢筋信息.ToString() && m_state==Project.IcoState.输入)
				{
					//当钢筋之间不包含分割符时的处理方式
					//钢筋内容
					string theValue=m_text.Text;
					// Text longer than one character that holds none of the four grade markers
					// gets the default marker inserted. Each '+' piece whose first character and
					// remainder both give a positive number through clsPub.ToInt becomes first
					// character, marker, rest; e.g. "220+325" becomes "2", marker, "20", "+", "3",
					// marker, "25". Any other piece is kept as it is.
					if(theValue.Length>1 && theValue.IndexOf(m_sys.WithStr_A)<0 && theValue.IndexOf(m_sys.WithStr_B)<0 && theValue.IndexOf(m_sys.WithStr_C)<0 && theValue.IndexOf(m_sys.WithStr_L)<0)
					{
						//缺省钢筋类型
						string defaultRate=m_sys.WithStr_B;
						
						if(m_DefaultRate=="一级钢"){defaultRate=m_sys.WithStr_A;}
						else if(m_DefaultRate=="二级钢"){defaultRate=m_sys.WithStr_B;}
						else if(m_DefaultRate=="三级钢"){defaultRate=m_sys.WithStr_C;}
						else if(m_DefaultRate=="冷轧扭"){defaultRate=m_sys.WithStr_L;}
						
						//分解钢筋进行修正
						string[] items=theValue.Split('+');
						string new_theValue="";
						for(int index=0;index<items.Length;index++)
						{
							if(items[index].Length>1 && Project.clsPub.ToInt(items[index].Substring(0,1))>0 && Project.clsPub.ToInt(items[index].Substring(1))>0)
							{
								//合并钢筋类型
								items[index]=items[index].Substring(0,1)+defaultRate+items[index].Substring(1);
							}					
							if(new_theValue!="")
							{
								new_theValue=new_theValue+"+"+items[index];
							}
							else
							{
								//第一个不用加分割符
								new_theValue=items[index];
							}
						}
						// Setting m_text.Text afterwards runs OnTextChanged, which stores the
						// rewritten value.
						theValue=new_theValue;
						//将处理后的内容放入显示
						m_text.Text=theValue;
					}
					
					//检查输入的参数是否存在
					Format.clsTag theTag=new PE.Format.clsTag(theValue);
					// A non-empty value that clsTag rejects shows a warning and returns, so the
					// editor stays open on the same parameter.
					if(theValue!="" && !theTag.isValidate(theValue))
					{
						Project.clsPub.ShowWarning("输入的钢筋格式无效！");
						return ;
					}
				}
				//当点了之后选中的值为空返回
				if(this.m_parts.SelectedPara==null){return ;}
				// The editor hides, then reopens on the next parameter if GetNextPara finds one;
				// if not, it stays hidden.
				m_text.Visible=false;
				if(this.m_parts.GetNextPara()!=null)
					ShowText();
			}
			//显示下一个
			else if(e.KeyCode==Keys.Right)
			{
				// Right moves on only when the caret is at the end of the text; Handled stops the
				// key from acting in the newly opened editor.
				if(this.m_text.SelectionStart==this.m_text.Text.Length)
				{
					//当点了之后选中的值为空返回
					if(this.m_parts.SelectedPara==null){return ;}
					m_text.Visible=false;
					if(this.m_parts.GetNextPara()!=null)
					{
						e.Handled=true;
						ShowText();
					}
				}
			}
			else if(e.KeyCode==Keys.Left)
			{
				// Left moves back through GetBeforePara only when the caret is at position 0 with
				// no selection.
				if(this.m_text.SelectionStart==0&&this.m_text.SelectionLength==0)
				{
					//当点了之后选中的值为空返回
					if(this.m_parts.SelectedPara==null){return ; }
					m_text.Visible=false;
					//查找前一个参数并确定选中的参数
					//如果找到再进行显示
					if(this.m_parts.GetBeforePara()!=null)
					{
						e.Handled=true;
						ShowText();
					}
				}
			}
		}

		/// <summary>
		/// While this editor has focus, Work.ActiveText points at it.
		/// </summary>
		private void OnTextEnter(object sender, System.EventArgs e)
		{
			//当获得焦点的时候确定活动的式样
			if(m_parts.Work!=null)
				m_parts.Work.ActiveText=m_text;
		}

		private void OnDoubleClick(object sender, System.EventArgs e)
		{
			// Repaints after the swap so the change shows.
			this.m_parts.SwapRefIco();
			Refresh();
		}

		//成图尺寸标注
		private void OnChangeMainParaSetup(object sender, System.EventArgs e)
		{
		}


		public void RefreshViewWindows(string p_icoString)
		{
			// Shows the preview box first, then builds m_viewIco from the string.
			RefreshViewWindows(true);
			m_viewIco=new clsIco(p_icoString);
			
			//根据视图的宽度调整窗口的大小
			m_pic_view.Width=m_viewIco.Width+20;
			m_pic_view.Height=m_viewIco.Height+10;
			m_pic_view.Left=m_pic.Width-m_pic_view.Width-2;
			m_pic_view.Top=m_pic.Height-m_pic_view.Height-2;
			
			//刷新
			m_pic_view.Refresh();
		}

		public void RefreshViewWindows(bool p_state)
		{
			// Only toggles visibility; m_viewIco is kept, so the last preview returns when the box
			// is shown again.
			m_pic_view.Visible=p_state;
		}

		#endregion
	}
}
