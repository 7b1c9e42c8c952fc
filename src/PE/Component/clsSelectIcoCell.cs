/*
 * Shows a list of icons as a scrollable white grid and reports which one the user double-clicks.
 * Refresh lays the icons out AlignCount per row in Width by Height cells, draws them to an
 * off-screen bitmap and copies that to the picture box. The cell positions it stores drive
 * mouse-move hit testing, and the icon last hovered is the one a double-click reports.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PE.Ico;

namespace PE.Component
{
	public class clsSelectIcoCell
	{		
		private int m_width;
		private int m_height;
		private clsIco m_activeIco;
		private int m_alignCount = 2;
		private Panel m_pnl;
		private PictureBox m_pic;

		private ArrayList m_icoList = new ArrayList();

		public int AlignCount
		{
			get
			{
				return m_alignCount;
			}
			set
			{
				m_alignCount = value;
			}
		}

		public int Width
		{
			get
			{
				return m_width;
			}
			set
			{
				m_width = value;
			}
		}

		public int Height
		{
			get
			{
				return m_height;
			}
			set
			{
				m_height = value;
			}
		}
		
		public ArrayList IcoList
		{
			get
			{
				return m_icoList;
			}
			set
			{
				m_icoList = value;
			}
		}

		public System.Windows.Forms.Control Cell
		{
			get 
			{ 
				return m_pnl;
			}
		}

		/// <summary>
		/// The panel can scroll because Refresh resizes the picture box to the whole grid.
		/// </summary>
		public clsSelectIcoCell()
		{
			m_pnl = new Panel();
			m_pnl.BackColor = Color.White;
			m_pnl.AutoScroll = true;

			m_pic = new PictureBox();
			m_pic.Paint +=new PaintEventHandler(OnPain);
			m_pic.MouseMove +=new MouseEventHandler(OnMouseMove);
			m_pic.DoubleClick +=new EventHandler(OnDoubleClick);

			m_pnl.Controls.Add(m_pic);
		}

		private void OnPain(object sender, PaintEventArgs e)
		{
			Refresh(e.Graphics);
		}

		public void Refresh()
		{
			Graphics gs = m_pic.CreateGraphics();

			Refresh(gs);
		}

		public void Refresh(Graphics p_gs)
		{
			// The row count is integer division plus one, so 5 icons with AlignCount 2 give 3 rows
			// of cells.
			int MaxHeight = m_icoList.Count / m_alignCount + 1;

			if(m_width <= 0 || m_height <= 0) return;

			Image tImage = new Bitmap(m_width * m_alignCount, MaxHeight * m_height);
			Graphics ggg = Graphics.FromImage(tImage);

			m_pic.Height = tImage.Height;
			m_pic.Width = tImage.Width;

			for(int y = 0; y < MaxHeight; y++)
			{
				for(int x = 0; x < m_alignCount; x++)
				{
					// Past the last icon the row stops, and every later row stops at once the same
					// way.
					if(m_icoList.Count <= y * m_alignCount + x) break;

					clsIco tIco = (clsIco)m_icoList[y * m_alignCount + x];
					
					tIco.ViewCell.Height = m_height;
					tIco.ViewCell.Width = m_width;
					Point sp = new Point(x * m_width, y * m_height);
					// Storing the cell origin lets Contains in OnMouseMove match picture box
					// coordinates.
					tIco.ViewCell.StartP = sp;
					tIco.Draw(ggg);
				}
			}
			p_gs.Clear(Color.White);

			p_gs.DrawImage(tImage, 0, 0);
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			Graphics gs = m_pic.CreateGraphics();

			// The previous highlight is painted over in white before the icon under the cursor
			// gets a red border; if no icon is hit, the last one stays active.
			if(m_activeIco != null)
			{
				m_activeIco.DrawBorder(gs, new Pen(Color.White, 2));
			}

			for(int index = 0; index < m_icoList.Count ; index++)
			{
				clsIco tIco = (clsIco)m_icoList[index];
				if(tIco.Contains(e.X, e.Y))
				{
					m_activeIco = tIco;
					m_activeIco.DrawBorder(gs, new Pen(Color.Red, 2));
					break;
				}
			}

			gs.Dispose();
		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			// Sends the active icon's ToString text to subscribers, and does nothing if no icon
			// has been hovered yet.
			if(m_d != null)
				if(m_activeIco != null)
					m_d(m_activeIco.ToString());
		}

		private EventHandlerDoubleClickIco m_d;
		public event EventHandlerDoubleClickIco DoubleClickIco
		{
			add
			{
				m_d += value;
			}			
			remove
			{
				m_d -= value;
			}
		}
	}
}
