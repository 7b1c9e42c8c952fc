/*
 * Abstract base for drawable grid items, holding the cross-point list and the pen style, width and
 * colour that subclasses draw with. DrawSettings sets those three values and the device context's
 * raster mode according to the drawing mode. Draw and Pick are left to each subclass.
 */
using System;
using System.Drawing;

namespace PE.GDI.IU
{
	public abstract class cBaseIU
	{
        private int m_Color;

        //Solid		实线
        //Dash		虚线
        //Dot		点线
        //DashDot	点画线
        //DashDotDot 
		public enum DashStyle
		{  
			Solid=1,
			Dash=2,
			Dot=3,
			DashDot=4,
			DashDotDot=5
		}

		public cBaseIU()
		{
			this.init();
		}

		/// <summary>
		/// The definition string is not read here; both constructors only reset the pen values
		/// through init.
		/// </summary>
		public cBaseIU(string p_DefineStr)
		{
			this.init();
		}

		//绘制模式：1) 正常绘制 2) 捡选后绘制 3) 被拖动时绘制 4) 删除时绘制 5) 布置时绘制
		public enum DrawMode
		{
			Normal=1,
			Selec=2,
			Drag=3,
			Delete=4,
            StepDraw=5
		}

		/// <summary>
		/// Starts as an empty list, so a subclass built without a definition string has no points
		/// until this is assigned.
		/// </summary>
		private cCrossPoints m_CrossPoints=new cCrossPoints();
		public cCrossPoints CrossPoints
		{
			get{return m_CrossPoints;}
			set{m_CrossPoints=value;}
		}

        public int Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        private int m_Style;

        public int Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        private int m_Width;

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

		private string m_Kind="";
		public string Kind
		{
			get{return m_Kind;}
			set{m_Kind=value;}
		}

		/// <summary>
		/// Sets the same three values that DrawSettings gives for Normal, so a new item starts out
		/// matching the Normal case.
		/// </summary>
		public void init()
		{
            m_Style = 0;
            m_Width = 1;
            m_Color = 0;
		}

        //绘制参数
        public void DrawSettings(IntPtr hdc, DrawMode p_DrawMode)
        {
            // Drag and StepDraw pass raster mode 10 and the other modes pass 13, and each case
            // resets style, width and colour. A value outside the five listed modes leaves both
            // the device context and the fields unchanged.
            switch (p_DrawMode)
            {
                case DrawMode.Normal:
                    cWin32API.SetROP2(hdc, 13);
                    m_Style = 0;
                    m_Width = 1;
                    m_Color = 0;
                    break;
                case DrawMode.Selec:
                    cWin32API.SetROP2(hdc, 13);
                    m_Style = 1;
                    m_Width = 1;
                    m_Color = 255;
                    break;
                case DrawMode.Drag:
                    cWin32API.SetROP2(hdc, 10);
                    m_Style = 0;
                    m_Width = 2;
                    m_Color = 16711680;
                    break;
                case DrawMode.StepDraw:
                    cWin32API.SetROP2(hdc, 10);
                    m_Style = 1;
                    m_Width = 1;
                    m_Color = 255;
                    break;
                case DrawMode.Delete:
                    cWin32API.SetROP2(hdc, 13);
                    m_Style = 0;
                    m_Width = 1;
                    m_Color = 16777215;
                    break;
            }
        }

		public abstract void Draw(Graphics p_g,DrawMode p_DrawMode,cAxisCarrier p_AxisCarrier);

		//捡选目标点
		public abstract bool Pick(Point p_point,cAxisCarrier p_AxisCarrier);
	}
}
