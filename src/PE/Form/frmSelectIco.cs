/*
 * Lets the user pick one clsIco from a list that the caller sets through IcoList before showing
 * the form. Each paint stacks all items vertically into an off-screen bitmap and draws it into a
 * picture box inside a scrolling panel. Mouse moves track the item under the pointer, a click
 * makes it the selection and repaints it with a blue border, and the caller reads SelectedIco.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PE.Ico;	

namespace PE.Form
{
	public class frmSelectIco : PE.FormDir.ImeForm
	{
		private System.Collections.ArrayList m_icoList;
		private clsIco m_selectedIco;
		
		private clsIco m_ActiveIco;

		public clsIco SelectedIco 
		{
			get{return m_selectedIco;}
		}

		public System.Collections.ArrayList IcoList
		{
			set{m_icoList = value;}
		}
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox m_pic;

		public frmSelectIco()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectIco));
			this.panel = new System.Windows.Forms.Panel();
			this.m_pic = new System.Windows.Forms.PictureBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.AutoScroll = true;
			this.panel.Controls.Add(this.m_pic);
			this.panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(266, 440);
			this.panel.TabIndex = 0;
			// 
			// m_pic
			// 
			this.m_pic.BackColor = System.Drawing.Color.White;
			this.m_pic.Location = new System.Drawing.Point(0, 0);
			this.m_pic.Name = "m_pic";
			this.m_pic.Size = new System.Drawing.Size(248, 800);
			this.m_pic.TabIndex = 0;
			this.m_pic.TabStop = false;
			this.m_pic.Click += new System.EventHandler(this.m_pic_Click);
			this.m_pic.Paint += new System.Windows.Forms.PaintEventHandler(this.m_pic_Paint);
			this.m_pic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_pic_MouseMove);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(104, 448);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(64, 22);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 448);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 22);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// frmSelectIco
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(266, 477);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.panel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectIco";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "选择图元";
			this.Load += new System.EventHandler(this.frmSelectIco_Load);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSelectIco_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The first pass sums the heights and takes the widest item to size the bitmap. The second
		/// pass sets each item's StartP to the running height, which is also what Contains tests in
		/// MouseMove; heights 40 and 60 place the items at y=0 and y=40, the bitmap is 100 tall and
		/// m_pic becomes 120 tall. The list needs at least one item of nonzero size for the Bitmap
		/// to be created.
		/// </summary>
		private void LoadIco(Graphics gs)
		{
			int h =0;
			int w = 0;
			for (int i =0;i< m_icoList.Count;i++)
			{
				clsIco ico = (clsIco)m_icoList[i];
				h = h + ico.ViewCell.Height;
				if (ico.ViewCell.Width > w)
					w = ico.ViewCell.Width ;
			}
			Image bmp = new Bitmap(w,h);
			Graphics pe = Graphics.FromImage(bmp);
		
			h = 0;
			for (int i =0;i< m_icoList.Count;i++)
			{
				clsIco ico = (clsIco)m_icoList[i];
				Point pse = new Point(0,h);
				ico.ViewCell.StartP = pse;
				ico.Draw(pe);
				ico.DrawBorder(pe);	
				h =h + ico.ViewCell.Height;
			}

			m_pic.Height = h+20;
			// Drawn after all items so the selection border sits on top of them.
			if (m_selectedIco != null)
			{
				m_selectedIco.DrawBorder(pe,new Pen(Color.Blue,2));
			}

			gs.DrawImage(bmp,0,0);
			pe.Dispose();
			bmp.Dispose();
		}

		private void m_pic_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			LoadIco(e.Graphics);
		}

		private void m_pic_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The first item containing the point wins; over empty space the previous active item
			// is kept, so a click there still selects it.
			for (int i=0;i<m_icoList.Count;i++)
			{
				clsIco ico = (clsIco)m_icoList[i];
				if(ico.Contains(e.X,e.Y))
				{
					m_ActiveIco = ico;
					return;
				}
			}
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
		}

		private void m_pic_Click(object sender, System.EventArgs e)
		{
			if (m_ActiveIco != null)
			{
				m_selectedIco = m_ActiveIco;
				// Refresh raises Paint, which redraws every item and the new blue border.
				m_pic.Refresh();
			}

		}
	}
}
