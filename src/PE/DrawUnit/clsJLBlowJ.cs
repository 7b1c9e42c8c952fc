/*
 * Draws a pipe fitting as red 2-pixel lines around an anchor point and, when DrawRuler is set,
 * marks each leg with a clsRuler dimension. Callers set the length properties, Orention, JKind and
 * Scale, then call Draw with a Graphics and the anchor. Lengths become pixels by integer division
 * by Scale. Orention picks a horizontal or vertical layout, JKind picks a straight run or an L
 * shape, and a combination that doesn't match draws nothing. One clsRuler is reused, so each of
 * its properties is set again before every ruler Draw call.
 */
using System.Drawing;

namespace  PE.DrawUnit {
	/// <summary>
	/// 泄液管
	/// </summary>
	public class clsJLBlowJ {
		public clsJLBlowJ() {
		}

		int m_B1 = 0;
		int m_B2 = 0;
		string m_JKind = "";
		string m_J = "";
		int m_L1 = 0;
		int m_L2 = 0;
		string m_orention = "X";
		/// <summary>
		/// Must be nonzero because every length is divided by it with integer division; L1 = 250
		/// and Scale = 100 give 2 pixels, and the remainder is dropped.
		/// </summary>
		int m_scale = 1;			//比例因子 1 像素点对应原长度为 m_scale

		bool m_DrawRuler = true;

		/// <summary>
		/// Pixel gap between a pipe line and its ruler, below horizontal legs and beside vertical
		/// ones.
		/// </summary>
		int m_TagSizeOutLen = 12;

		#region 属性集

		public bool DrawRuler {
			get {
				return m_DrawRuler;
			}
			set {
				m_DrawRuler = value;
			}
		}

		public int B1 {
			get {
				return m_B1;
			}
			set {
				m_B1 = value;
			}
		}

		public int B2 {
			get {
				return m_B2;
			}
			set {
				m_B2 = value;
			}
		}

		public int L1 {
			get {
				return m_L1;
			}
			set {
				m_L1 = value;
			}
		}

		public int L2 {
			get {
				return m_L2;
			}
			set {
				m_L2 = value;
			}
		}

		public string JKind {
			get {
				return m_JKind;
			}
			set {
				m_JKind = value;
			}
		}

		public string J {
			get {
				return m_J;
			}
			set {
				m_J = value;
			}
		}

		public string Orention {
			get {
				return m_orention;
			}
			set {
				m_orention = value;
			}
		}

		public int Scale {
			get {
				return m_scale;
			}
			set {
				m_scale = value;
			}
		}

		#endregion

		
		/// <summary>
		/// 绘制管件
		/// </summary>
		/// <param name="p_Graphics"></param>
		public void Draw(Graphics p_Graphics,int p_x,int p_y) {
			Graphics g = p_Graphics;
			Pen pen = new Pen(Color.Red,2);
			clsRuler ruler = new clsRuler();
			// Comparisons are exact and case-sensitive, so any value other than "X" or "Y" draws
			// nothing.
			if (Orention == "X") {
				if (JKind == "TwoSide") {
					// Straight run centered on the anchor, with L1 to the left and L2 to the
					// right; the two rulers lie end to end and meet at p_x.
					g.DrawLine(pen,p_x - m_L1 / m_scale,p_y,p_x + m_L2 / m_scale,p_y);
					if (m_DrawRuler == true) {
						ruler.LSize = m_L1;
						ruler.Orention = "X";
						ruler.Scale = m_scale;
						ruler.X = p_x - m_L1 / m_scale;
						ruler.Y = p_y + m_TagSizeOutLen;
						ruler.Draw(g);

						ruler.LSize = m_L2;
						ruler.Orention = "X";
						ruler.Scale = m_scale;
						ruler.X = p_x;
						ruler.Y = p_y + m_TagSizeOutLen;
						ruler.Draw(g);
					}
				} else if (JKind == "OneSide_Left") {
					// L shape: a horizontal leg from L2 left of the anchor to B2 right of it, then
					// a riser of length L1 going up (smaller y) from its right end.
					g.DrawLine(pen,p_x - m_L2 / m_scale,p_y,p_x + m_B2 / m_scale,p_y);
					g.DrawLine(pen,p_x + m_B2 / m_scale,p_y,p_x + m_B2 / m_scale,p_y - m_L1 / m_scale);
					if (m_DrawRuler == true) {
					ruler.LSize = m_L1;
					ruler.Orention = "Y";
					ruler.Scale = m_scale;
					ruler.X = p_x + m_B2 / m_scale + m_TagSizeOutLen;
					ruler.Y = p_y;
					ruler.Draw(g);

					ruler.LSize = m_L2;
					ruler.Orention = "X";
					ruler.Scale = m_scale;
					ruler.X = p_x - m_L2 / m_scale;
					ruler.Y = p_y + m_TagSizeOutLen;
					ruler.Draw(g);
					}
				} else if (JKind == "OneSide_Right") {
					g.DrawLine(pen,p_x - m_B1 / m_scale,p_y,p_x + m_L2 / m_scale,p_y);
					g.DrawLine(pen,p_x - m_B1 / m_scale,p_y,p_x - m_B1 / m_scale,p_y - m_L1 / m_scale);
					if (m_DrawRuler == true) {

					ruler.LSize = m_L1;
					ruler.Orention = "Y";
					ruler.Scale = m_scale;
					// This ruler sits left of the riser, mirroring OneSide_Left, which puts it on
					// the right.
					ruler.X = p_x - m_B1 / m_scale - m_TagSizeOutLen;
					ruler.Y = p_y;
					ruler.Draw(g);

					ruler.LSize = m_L2;
					ruler.Orention = "X";
					ruler.Scale = m_scale;
					ruler.X = p_x;
					ruler.Y = p_y + m_TagSizeOutLen;
					ruler.Draw(g);
					}
				}
			} else if (Orention == "Y") {
				if (JKind == "TwoSide") {
					g.DrawLine(pen,p_x,p_y - m_L1 / m_scale,p_x,p_y + m_L2 / m_scale);
					if (m_DrawRuler == true) {

					ruler.LSize = m_L1;
					ruler.Orention = "Y";
					ruler.Scale = m_scale;
					ruler.X = p_x + m_TagSizeOutLen;
					ruler.Y = p_y;
					ruler.Draw(g);

					ruler.LSize = m_L2;
					ruler.Orention = "Y";
					ruler.Scale = m_scale;
					ruler.X = p_x + m_TagSizeOutLen;
					// clsRuler draws vertical rulers upward from its Y, so the lower L2 ruler
					// starts at the bottom end and climbs back to the anchor.
					ruler.Y = p_y + m_L2 / m_scale;
					ruler.Draw(g);
					}
				} else if (JKind == "OneSide_Up") {
					// Vertical run from B2 below the anchor to L2 above it, with an L1 leg going
					// left from the lower end.
					g.DrawLine(pen,p_x,p_y + m_B2 / m_scale,p_x,p_y - m_L2 / m_scale);
					g.DrawLine(pen,p_x,p_y + m_B2 / m_scale,p_x - m_L1 / m_scale,p_y + m_B2 / m_scale);
					if (m_DrawRuler == true) {

					//绘制标尺
					ruler.LSize = m_L1;
					ruler.Orention = "X";
					ruler.Scale = m_scale;
					ruler.X = p_x - m_L1 / m_scale;
					ruler.Y = p_y + m_B2 / m_scale + m_TagSizeOutLen;
					ruler.Draw(g);

					//绘制标尺
					ruler.LSize = m_L2;
					ruler.Orention = "Y";
					ruler.Scale = m_scale;
					ruler.X = p_x + m_TagSizeOutLen;
					ruler.Y = p_y;
					ruler.Draw(g);
					}

				} else if (JKind == "OneSide_Blow") {
					g.DrawLine(pen,p_x,p_y - m_B1 / m_scale,p_x,p_y + m_L2 / m_scale);
					g.DrawLine(pen,p_x,p_y - m_B1 / m_scale,p_x - m_L1 / m_scale,p_y - m_B1 / m_scale);
					if (m_DrawRuler == true) {

					//绘制标尺
					ruler.LSize = m_L1;
					ruler.Orention = "X";
					ruler.Scale = m_scale;
					ruler.X = p_x - m_L1 / m_scale;
					ruler.Y = p_y - m_B1 / m_scale - m_TagSizeOutLen;
					ruler.Draw(g);

					//绘制标尺
					ruler.LSize = m_L2;
					ruler.Orention = "Y";
					ruler.Scale = m_scale;
					ruler.X = p_x + m_TagSizeOutLen;
					ruler.Y = p_y + m_L2 / m_scale;
					ruler.Draw(g);
					}
				}
			}

			pen.Dispose();
			pen = null;
		}
	}
}
