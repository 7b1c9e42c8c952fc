/*
 * Draws one dimension mark: a thin line of the scaled length with 16-pixel end ticks, labelled
 * with the unscaled length in black 9-point text. Its settings are write-only and keep their
 * values between Draw calls, so a reused instance keeps whatever was set last.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace  PE.DrawUnit {
	/// <summary>
	/// 标尺
	/// </summary>
	public class clsRuler {
		public clsRuler() {
		}

		//标尺长度
		int m_LSize = 0;

		//线的画笔
		Pen m_pen_Lie = new Pen(Color.Green,0.25F);

		//标尺方向 X 和 Y
		string m_orention = "X";


		//比例因子 1 象像点对应原长度为 m_scale
		int m_scale = 1;

		//标尺起始点
		int m_x = 0;
		int m_y = 0;

		#region 属性

		//标尺长度
		public int LSize {
			set {
				m_LSize = value;
			}
		}

		//线的画笔
		public Pen Pen_Lie {
			set {
				m_pen_Lie = value;
			}
		}

		//标尺方向 X 和 Y
		public string Orention {
			set {
				m_orention = value;
			}
		}

		//比例因子 1 象像点对应原长度为 m_scale
		public int Scale {
			set {
				m_scale = value;
			}
		}

		//标尺起始点
		public int X {
			set {
				m_x = value;
			}
		}
		public int Y {
			set {
				m_y = value;
			}
		}
		#endregion

		/// <summary>
		/// 绘制标尺
		/// </summary>
		/// <param name="p_Graphics"></param>
		public void Draw(Graphics p_Graphics) {
			Graphics g = p_Graphics;
			Font fon_Lie = new Font("宋体", 9);
			SolidBrush port_Lie = new SolidBrush(Color.Black);
			StringFormat strFormat = new StringFormat();
			strFormat.FormatFlags =  StringFormatFlags.DirectionVertical;

			SizeF sizeF_Lie;

			// Any orientation other than "X" takes the vertical branch, which runs upward from (X,
			// Y).
			if (m_orention == "X") {
				g.DrawLine(m_pen_Lie, m_x, m_y - 8, m_x, m_y + 8);
				g.DrawLine(m_pen_Lie, m_x, m_y, m_x + m_LSize / m_scale, m_y);
				g.DrawLine(m_pen_Lie, m_x + m_LSize / m_scale, m_y - 8, m_x + m_LSize / m_scale, m_y + 8);

				sizeF_Lie = g.MeasureString(m_LSize.ToString(), fon_Lie);
				// The label is centered on the line's midpoint. For example, length 200 at scale 2
				// with a 20-pixel-wide label starts at X + 50 - 10 = X + 40.
				g.DrawString(m_LSize.ToString(), fon_Lie, port_Lie, m_x + m_LSize / m_scale / 2 - sizeF_Lie.Width / 2, m_y);



			} else 			{
				g.DrawLine(m_pen_Lie, m_x - 8, m_y, m_x + 8, m_y);
				g.DrawLine(m_pen_Lie, m_x, m_y, m_x, m_y - m_LSize / m_scale);
				g.DrawLine(m_pen_Lie, m_x - 8, m_y - m_LSize / m_scale, m_x + 8, m_y - m_LSize / m_scale);

          
				sizeF_Lie = g.MeasureString(m_LSize.ToString(), fon_Lie);
				// The text runs vertically, so the measured width is used as its extent along the
				// line when centering.
				g.DrawString(m_LSize.ToString(), fon_Lie, port_Lie, m_x, m_y - m_LSize / m_scale / 2 - sizeF_Lie.Width / 2,strFormat);
			}
		}
	}
}
