/*
 * Wraps one PE.Ico.clsIco in a white PictureBox that draws the icon and hosts a borderless TextBox
 * for editing the selected parameter's value. Mouse handlers drag either the active parameter box
 * or the whole icon. A click selects a parameter, and ShowText then lays the text box over that
 * parameter's rectangle, fills it and raises ParaSelected. Each keystroke is fed back through
 * DynamicChangePara and redrawn, and Enter commits through EnterChangePara before moving on to the
 * next parameter or raising EndParaEnter. The grab offsets that OnMouseDown records are read by
 * OnMouseMove while m_mouseDown stays true, until OnMouseUp clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PE.Sys;
using App;

namespace PE.Component
{
	/// <summary>
	/// clsIcoCell 的摘要说明。
	/// </summary>
	public class clsIcoCell
	{
		#region  change events

		/// <summary>
		/// Raised by ShowText, with the newly selected parameter object as sender.
		/// </summary>
		public event EventHandler ParaSelected;

		/// <summary>
		/// Raised by OnClick, with the icon as sender, when a click leaves no parameter selected.
		/// </summary>
		public event EventHandler UnParaSelected;

		/// <summary>
		/// Raised after each Enter press whether or not the value was accepted, with the text box
		/// as sender. It is not raised when the steel format check fails and returns early.
		/// </summary>
		public event EventHandler EnterParaVar;

		/// <summary>
		/// Raised with a new object as sender when the accepted parameter is the last one and a
		/// handler is attached.
		/// </summary>
		public event EventHandler EndParaEnter;

		/// <summary>
		/// Raised on every text change with the selected parameter's name and value, after
		/// DynamicChangePara has applied the text.
		/// </summary>
		public  event EventHandlerParaVarChanged ParaVarChanged;

		#endregion

		#region  public properties
		public Project.IcoState State
		{
			get{return m_ico.State;}
			set{m_ico.State=value;}
		}
		/// <summary>
		/// Grade that OnTextKeyDown inserts into steel input that names no grade. Only 一级钢, 二级钢,
		/// 三级钢 and 冷轧扭 choose a marker, and any other value falls back to WithStr_B.
		/// </summary>
		public string DefaultRate
		{
			get{return m_DefaultRate;}
			set{m_DefaultRate=value;}
		}
        public string Wffs
        {
            get { return m_ico.Wffs; }
            set { m_ico.Wffs = value; }
        }
		public PE.Ico.clsIco ICO
		{
			get{return m_ico;}
		}

		/// <summary>
		/// The control to place on a form; the text box is its child, so it moves and hides along
		/// with it.
		/// </summary>
		public System.Windows.Forms.Control Cell
		{
			get{return m_pic;}
		}

		public bool Visible
		{
			set{Cell.Visible=value;}
		}

		#endregion

		#region  private member
		//拖拽有关
		private bool m_mouseDown=false;
		/// <summary>
		/// Offset of the mouse from the active parameter's corner in picture coordinates, so a
		/// dragged parameter keeps the same grab point.
		/// </summary>
		private int m_dragW=0;
		private int m_dragH=0;
		/// <summary>
		/// Offset of the mouse from the icon's StartP, used in the same way when the whole icon is
		/// dragged.
		/// </summary>
		private int m_dragW_Ico=0;
		private int m_dragH_Ico=0;

		/// <summary>
		/// One tooltip shared by the picture box and the text box.
		/// </summary>
		private System.Windows.Forms.ToolTip m_toolTip = new ToolTip();
		private PE.Ico.clsIco m_ico;		
		///一个文本,于参数值的附着及操作
		private System.Windows.Forms.TextBox m_text;		
		///一个图片
		private System.Windows.Forms.PictureBox m_pic;
		///成员变量默认的等级
		private string m_DefaultRate="二级钢";
		///系统参数设置
		private PE.Sys.clsSystemSetup m_sys=new PE.Sys.clsSystemSetup();

		#endregion

		#region methods

		public clsIcoCell(PE.Ico.clsIco Ico)
		{
			m_ico=Ico;
			this.InitializeComponent();
		}

		/// <summary>
		/// Both constructors must call InitializeComponent, because every handler uses m_pic and
		/// m_text.
		/// </summary>
		public clsIcoCell(string Name)
		{
			m_ico=new PE.Ico.clsIco(Name);
			this.InitializeComponent();
		}

		/// <summary>
		/// 初始化图片成员和参数值成员
		/// 订阅了PictureBoxc的绘制Paint、鼠标单击Click、鼠标移动MouseMove、
		/// 鼠标按下MouseDown和鼠标弹起MouseUp事件
		/// 订阅了TextBox的TextChanged事件和键盘按下事件
		/// </summary>
		private void InitializeComponent()
		{
			m_text = new TextBox();
			m_text.BorderStyle = BorderStyle.None;
			m_text.Visible = false;
			Font f = new Font("Arial",9);
			m_text.Font = f;

			m_pic = new PictureBox();
			m_pic.BackColor = Color.White;

			m_pic.Controls.Add(m_text);

			m_pic.Paint += new System.Windows.Forms.PaintEventHandler(OnPain);
			m_pic.MouseMove += new System.Windows.Forms.MouseEventHandler(OnMouseMove);
			m_pic.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDown);
			m_pic.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUp);
			m_pic.Click += new EventHandler(OnClick);

			m_text.TextChanged += new EventHandler(OnTextChanged);
			m_text.KeyDown += new KeyEventHandler(OnTextKeyDown);
		}

		/// <summary>
		/// 使参数值的填入在参数值的绑定区域 画图区域内
		/// 重绘图像跟文字
		/// </summary>
		private void OnPain(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(m_ico==null)
				return;

			m_ico.Draw(e.Graphics);

			//若文本显示设置相应绑定参数值
			if(m_text.Visible)
			{

				Graphics g = m_pic.CreateGraphics();
				string paraVar = m_ico.ParaVar;

				m_toolTip.SetToolTip(m_text,m_ico.SelectedPara.ToolTip);

				Rectangle rect = m_ico.GetParaRect(g);
				
				// GetParaRect is relative to the icon, so StartP is added to place the text box in
				// picture-box coordinates.
				rect.X = rect.X + m_ico.ViewCell.StartP.X;
				rect.Y = rect.Y + m_ico.ViewCell.StartP.Y;
			
				// On repaint the box is inset one pixel and is 8 pixels shorter. For example, a
				// 60x24 rectangle at (10,20) gives a 59x16 box at (11,21).
				m_text.Width = rect.Width-1;
				m_text.Height = rect.Height-8;
				m_text.Text = paraVar;
				m_text.Left = rect.X + 1;
				m_text.Top = rect.Y+1;
				g.Dispose();
			}
		}

		/// <summary>
		/// 设置鼠标移动事件
		/// 
		/// </summary>
		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_ico==null)
				return;
			Graphics g = m_pic.CreateGraphics();
			//改变参数框的位置
			if(m_mouseDown&&m_ico.ActivePara!=null)
			{
				// Dragging is ignored while the icon is in the 输入 state.
				if(m_ico.State==Project.IcoState.输入)
					return;
				// The grab offset is subtracted so the point under the cursor stays fixed. With
				// m_dragW at 5 and the mouse at x 105, the value passed is 100.
				int offsetX=e.X-m_dragW;
				int offsetY=e.Y-m_dragH;
				m_ico.ChangeActiveParaLocation(offsetX,offsetY);
				m_pic.Refresh();
			}
			else
			{
				if(m_mouseDown&&m_ico.Contains(e.X,e.Y))
				{
					if(m_ico.State==Project.IcoState.输入)
						return;
					// The new origin is the mouse position minus the grab offset, so mouse
					// (120,80) with offsets (20,10) moves StartP to (100,70).
					int offsetX=e.X-m_dragW_Ico;
					int offsetY=e.Y-m_dragH_Ico;
					Point p=new Point(offsetX,offsetY);
					m_ico.ViewCell.StartP=p;
					// The text box is hidden because its position was computed from the old
					// StartP.
					m_text.Visible = false;
					m_pic.Refresh();
					m_ico.Draw(g,true);
				}
				//否则设置参数框是否为活动参数框
				if(m_ico.ActivedPara(g,e.X,e.Y))
				{
					// ActivedPara hit-tests the cursor against the parameters, and a repaint
					// happens only when it returns true.
					m_pic.Refresh();					
				}
				g.Dispose();
				if(m_ico.ActivePara!=null)
					m_toolTip.SetToolTip(m_pic,m_ico.ActivePara.ToolTip);
				else
					m_toolTip.SetToolTip(m_pic,"");
			}
		}

		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_mouseDown=true;
			if(m_ico.ActivePara!=null)
			{
				// The parameter's location plus StartP puts the offset in the same picture
				// coordinates as e.X and e.Y.
				m_dragW=e.X-(m_ico.ActivePara.LocationX+m_ico.ViewCell.StartP.X);
				m_dragH=e.Y-(m_ico.ActivePara.LocationY+m_ico.ViewCell.StartP.Y);
			}

			// This offset is taken on every press, so the icon can be dragged even when no
			// parameter is active.
			m_dragW_Ico=e.X-m_ico.ViewCell.StartP.X;
			m_dragH_Ico=e.Y-m_ico.ViewCell.StartP.Y;
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_mouseDown=false;
		}

		/// <summary>
		/// 单击触发，选择哪些参数，进行哪种状态
		/// </summary>
		private void OnClick(object sender, System.EventArgs e)
		{
			//选择那些参数
			m_ico.SelectPara();
			//进行哪种状态
			if(m_ico.SelectedPara != null)
			{
				// A selected parameter opens the editor; otherwise the editor is hidden and
				// listeners are told nothing is selected.
				ShowText();
			}
			else
			{
				m_text.Visible = false;
				m_pic.Refresh();
				if(UnParaSelected!=null)
				{
						UnParaSelected(m_ico,new EventArgs());
				}
			}
		}

		/// <summary>
		/// 绑定参数值的显示，并获得用户的相应
		/// </summary>
		private void ShowText()
		{
			Graphics g = m_pic.CreateGraphics();
			//参数的提示，参数的数值
			string paraVar = m_ico.ParaVar;
			m_toolTip.SetToolTip(m_text,m_ico.SelectedPara.ToolTip);

			Rectangle rect = m_ico.GetParaRect(g);
			
			rect.X = rect.X + m_ico.ViewCell.StartP.X;
			rect.Y = rect.Y + m_ico.ViewCell.StartP.Y;
			
			// Here the box takes the full width, is 6 pixels shorter, and sits one pixel up and
			// left of the rectangle, unlike the repaint sizing.
			m_text.Width = rect.Width;
			m_text.Height = rect.Height-6;
			m_text.Text = paraVar;
			m_text.Left = rect.X - 1;
			m_text.Top = rect.Y - 1;

			m_text.Visible = true;
			// Selecting all the text lets the first keystroke replace the current value.
			m_text.Select(0,m_text.Text.Length);
			m_text.Focus();
			g.Dispose();

			if(ParaSelected!=null)
			{
				ParaSelected(m_ico.SelectedPara,new EventArgs());
			}
		}

		/// <summary>
		/// 当所填入的参数值改变时对转换的调整，回车时对退格、撤销还原的调整
		/// 以及值的定位和图像的重绘
		/// </summary>
		private void OnTextChanged(object sender, System.EventArgs e)
		{
			//钢筋的情况下对输入参数的调整
			if(m_ico.SelectedPara.ParaKind==Project.ParaKind.钢筋信息.ToString()&&m_ico.State==Project.IcoState.输入)
			{
                // Only steel-information parameters in the 输入 state are rewritten by
                // clsFunction.GetStringBySwapRate before use.
                string inputStr = m_text.Text;

				//进行中英文的转换
                string inputStrOut = App.clsFunction.GetStringBySwapRate(inputStr);
				
				if(inputStrOut!=inputStr)
				{
					// The caret is saved so it can be put back after Text is replaced. Writing
					// Text here raises TextChanged again, which re-enters this handler.
					int n=m_text.SelectionStart;
					m_text.Text=inputStrOut;

					// If the length is unchanged, the caret moves back one only when the input
					// ended in "*6"; if the length changed, it always moves back one. A caret at 5
					// becomes 4, and a result of 0 or less is not applied.
					if(inputStrOut.Length==inputStr.Length)
					{
						if(inputStr.EndsWith("*6"))
						{
							n-=1;
						}
					}
					else
					{
						n-=1;
					}

					if(n >0) m_text.SelectionStart = n;
				}
			}
			//获得所绑定项的值
			string val = m_text.Text;
			//在绑定区外部的绘图Graphics
			Graphics g = m_pic.CreateGraphics();
			//动态改变参数值
			m_ico.DynamicChangePara(val);
			//重绘绑定区内部的图像
			m_ico.Draw(g);
			//调整文本框的位置
			Rectangle rect = m_ico.GetParaRect(g);

			// The rectangle is taken again after the redraw because the new value can change the
			// parameter's size, and the text box must follow it.
			rect.X = rect.X + m_ico.ViewCell.StartP.X;
			rect.Y = rect.Y + m_ico.ViewCell.StartP.Y;

			m_text.Width = rect.Width - 1;
			m_text.Height = rect.Height-8;
			m_text.Left = rect.X + 1;
			m_text.Top = rect.Y+1;

			if(ParaVarChanged!=null)
			{
				// The name and value are read after DynamicChangePara, so listeners see the
				// applied value.
				ParaVarChanged(m_ico.SelectedPara.Name,m_ico.SelectedPara.Value );
			}
		}

		/// <summary>
		/// 对用户的回车处理
		/// </summary>
		private void OnTextKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//对输入文本框的内容进行判断和处理
			if(e.KeyCode==Keys.Return) 
			{
				string p_input = m_text.Text;

				//钢筋的情况下对输入参数的调整
				if(m_ico.SelectedPara.ParaKind == Project.ParaKind.钢筋信息.ToString() && 
					m_ico.State == Project.IcoState.输入)
				{
					// A default grade is added only to input of two or more characters that
					// contains none of the four grade markers from clsSystemSetup.
					if(p_input.Length > 1 && p_input.IndexOf(m_sys.WithStr_A)<0 &&
						p_input.IndexOf(m_sys.WithStr_B)<0 && p_input.IndexOf(m_sys.WithStr_C)<0
						&&p_input.IndexOf(m_sys.WithStr_L)<0)  //没有输入任何一级钢、二级钢、三级筋等字符，
					{
						string tmpWith = m_sys.WithStr_B;
						if(m_DefaultRate=="一级钢")
							tmpWith = m_sys.WithStr_A;
						else if(m_DefaultRate=="二级钢")
							tmpWith = m_sys.WithStr_B;
						else if(m_DefaultRate=="三级钢")
							tmpWith = m_sys.WithStr_C;
						else if(m_DefaultRate=="冷轧扭")
							tmpWith = m_sys.WithStr_L;

						// A grade marker goes after the first character of each plus-separated
						// segment whose first character and remainder both convert to positive
						// values through clsPub.ToInt. With marker M, "220+318" becomes
						// "2M20+3M18", and one-character segments stay unchanged.
						string[] tmpArr = p_input.Split("+".ToCharArray());
						string newInput = "";
						for(int i=0;i<tmpArr.Length;i++)
						{
							//加钢筋等级时只考虑左数第一位为大于0数，
							if(tmpArr[i].Length>1)
							{
								if(Project.clsPub.ToInt(tmpArr[i].Substring(0,1))>0
									&& Project.clsPub.ToInt(tmpArr[i].Substring(1))>0)
								{
									tmpArr[i] = tmpArr[i].Substring(0,1) + tmpWith + tmpArr[i].Substring(1);
								}
							}

							if(newInput!="")
								newInput = newInput + "+" + tmpArr[i];
							else
								newInput = tmpArr[i];
						}
						p_input = newInput;
						// Setting Text also runs OnTextChanged, so the icon receives the completed
						// value before it is validated.
						m_text.Text = p_input;
					}

					//是否有效判断
					PE.Format.clsTag tag = new PE.Format.clsTag(p_input);
					// An empty entry skips the format check. An invalid entry shows a warning and
					// returns without committing.
					if(p_input != "" && !tag.isValidate(p_input))
					{
						Project.clsPub.ShowWarning("输入的钢筋格式无效！");
						return;							
					}
				}
				//由输入文本框获得参数值对象并改变值
				if(!m_ico.EnterChangePara(p_input))
				{
					// On rejection the box shows the parameter's name and keeps focus so the user
					// can try again.
					m_text.Text=m_ico.SelectedPara.Name;
					m_text.Focus();
				}
				else  //参数值正确，正常情况
				{
					m_text.Visible = false;
					// When this is the last parameter but no EndParaEnter handler is attached,
					// control falls to the else branch and moves on as usual.
					if(m_ico.IsEndPara()&&EndParaEnter!=null)  //最后的参数
					{
						EndParaEnter(new object(),new EventArgs());
					}
					else
					{
						// The editor reopens through ShowText only when GetNextPara returns a
						// parameter; otherwise it stays hidden.
						if(m_ico.GetNextPara()!=null)
							ShowText();
						m_pic.Refresh();
					}
				}

				if(this.EnterParaVar!=null)
				{
					this.EnterParaVar(m_text,new EventArgs());
				}
			}
		}

		#endregion


		#region  public method

		/// <summary>
		/// 增加参数
		/// </summary>
		public void  AddPara()
		{
			m_ico.AddPara();
			m_pic.Refresh();
		}

		/// <summary>
		/// 保存参数值 xml方式
		/// </summary>
		public void Save()
		{
            // Saving is skipped when no icon is held.
            if (m_ico != null) m_ico.Save();
		}

		/// <summary>
		/// 加载图像 目前是从xml反图像而已
		/// </summary>
		public void LoadImg()
		{
			m_ico.LoadImg();
			m_pic.Refresh();
		}

		/// <summary>
		/// 已确定的参数值的删除
		/// </summary>
		public void DelPara()
		{
			// The editor is hidden because it may have been showing the deleted parameter.
			m_ico.DelPara();
			m_text.Visible =  false;
			m_pic.Refresh();
		}

		public void  Show()
		{
			m_pic.Visible=true;
		}

		public void Hide()
		{
			m_pic.Visible=false;
		}

		public void  Refresh()
		{
			m_pic.Refresh();
		}

		public void  Move(int p_left,int p_top)
		{
			m_pic.Left=p_left;
			m_pic.Top=p_top;
		}

        public void Move(int p_left, int p_top, int p_width, int p_height)
		{
			m_pic.Left=p_left;
			m_pic.Top=p_top;
			m_pic.Width=p_width;
			m_pic.Height=p_height;
		}

        public void ChangeName(string name)
        {
            this.m_ico.Name = name;
        }

		#endregion

        /// <summary>
        /// 清除显示
        /// </summary>
		public void Clear()
		{
            // This paints over the current surface only, and the next Paint event redraws the
            // icon.
            Graphics g = m_pic.CreateGraphics();
            g.Clear(Color.White);
		}

		/// <summary>
		/// 根据Tab顺序激活进入值的第一个输入参数
		/// </summary>
		/// <returns>假如返回false则有相关的报错信息</returns>
		public bool ActiveEditPara()
		{
			// Selects and opens the first parameter whose TabIndex is 1, or the first parameter in
			// the list if none has it. An empty list returns false and leaves the editor
			// untouched.
			bool activedFlag = false; 
			if(m_ico.ParaList.Count > 0)
			{
				for(int i=0;i<m_ico.ParaList.Count;i++)
				{	
					PE.Para.clsPara tmpPara = (PE.Para.clsPara)m_ico.ParaList[i];
					if(tmpPara.TabIndex == 1)  //1表示是EditTab
					{
						m_ico.SelectedPara = (PE.Para.clsPara)m_ico.ParaList[i];
						ShowText();
						return true;
					}
				}
				m_ico.SelectedPara = (PE.Para.clsPara)m_ico.ParaList[0];
				this.ShowText();
				activedFlag = true;
			}
			return activedFlag;
		}

	}
}
