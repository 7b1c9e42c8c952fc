// Stands in for Pre.clsPre_MainClass, the print engine (COM) that clsPrintTable, frmWorkInfo and frmMain's
// page setup call: a plain engine that takes the numbered records and the header data, lays the records out
// as a table on a PrintDocument and shows it in a PrintPreviewDialog, prints it, or shows the page setup.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Pre
{
	public class clsPre_MainClass
	{
		// The page settings chosen in PageSetup hold for every print of the session.
		private static PageSettings s_PageSettings;

		private short m_RecordCount;
		private Dictionary<int, Dictionary<int, string>> m_Texts = new Dictionary<int, Dictionary<int, string>>();
		private Dictionary<int, short> m_Kinds = new Dictionary<int, short>();
		private int m_ColCount;
		private int m_Page;
		private int m_PageCount;
		private int m_LastPage;

		public string GetAppName { get; set; }
		public string GetSystemPath { get; set; }
		/// <summary>The part (篇名) printed under the title.</summary>
		public string GetPart { get; set; }
		/// <summary>The table the records belong to.</summary>
		public string GetTablesKey { get; set; }
		public string GetWorkCode { get; set; }
		public string GetWorkName { get; set; }
		public string GetWorkArea { get; set; }
		public string GetEditMan { get; set; }
		public string GetCheckMan { get; set; }
		public string GetEditDate { get; set; }
		public string SetCheckLock { get; set; }

		/// <summary>The number of records; records are numbered from 1.</summary>
		public short GetPrintRecordCount
		{
			get { return m_RecordCount; }
			set { m_RecordCount = value; }
		}

		/// <summary>Sets field p_col of record p_row. A text "@!path" or "!!path" is a picture, "!@text" a formula text.</summary>
		public void set_GetPrintRecordText(ref short p_row, ref short p_col, ref string p_text)
		{
			if (!m_Texts.ContainsKey(p_row))
				m_Texts[p_row] = new Dictionary<int, string>();
			m_Texts[p_row][p_col] = p_text;
			if (p_col > m_ColCount)
				m_ColCount = p_col;
		}

		/// <summary>Marks record p_row as a heading or subtotal record (printed in bold).</summary>
		public void set_GetPrintRecordKind(ref short p_row, ref short p_kind)
		{
			m_Kinds[p_row] = p_kind;
		}

		public void LoadPreview()
		{
			PrintPreviewDialog t_dlg = new PrintPreviewDialog();
			t_dlg.Document = CreateDocument();
			t_dlg.WindowState = FormWindowState.Maximized;
			t_dlg.ShowDialog();
		}

		public void PrintAllPageToPrinter()
		{
			CreateDocument().Print();
		}

		/// <summary>Asks for the printer and the pages, then prints those pages.</summary>
		public void PrintBySelectPage()
		{
			PrintDocument t_doc = CreateDocument();
			PrintDialog t_dlg = new PrintDialog();
			t_dlg.Document = t_doc;
			t_dlg.AllowSomePages = true;
			t_doc.PrinterSettings.FromPage = 1;
			t_doc.PrinterSettings.ToPage = PageCount(MarginBounds(t_doc.DefaultPageSettings));
			if (t_dlg.ShowDialog() == DialogResult.OK)
				t_doc.Print();
		}

		public void PageSetup()
		{
			PageSetupDialog t_dlg = new PageSetupDialog();
			t_dlg.PageSettings = s_PageSettings != null ? (PageSettings)s_PageSettings.Clone() : new PageSettings();
			if (t_dlg.ShowDialog() == DialogResult.OK)
				s_PageSettings = t_dlg.PageSettings;
		}

		private PrintDocument CreateDocument()
		{
			PrintDocument t_doc = new PrintDocument();
			t_doc.DocumentName = GetPart != null && GetPart != "" ? GetPart : GetTablesKey;
			if (s_PageSettings != null)
				t_doc.DefaultPageSettings = (PageSettings)s_PageSettings.Clone();
			t_doc.BeginPrint += Document_BeginPrint;
			t_doc.PrintPage += Document_PrintPage;
			return t_doc;
		}

		private void Document_BeginPrint(object sender, PrintEventArgs e)
		{
			PrintDocument t_doc = (PrintDocument)sender;
			m_PageCount = PageCount(MarginBounds(t_doc.DefaultPageSettings));
			m_Page = 1;
			m_LastPage = m_PageCount;
			if (t_doc.PrinterSettings.PrintRange == PrintRange.SomePages)
			{
				m_Page = Math.Max(1, t_doc.PrinterSettings.FromPage);
				m_LastPage = Math.Min(m_PageCount, t_doc.PrinterSettings.ToPage);
			}
		}

		// Layout: title and header lines, then one row per record, all rows the same height.
		private const float c_FontSize = 9f;

		private float RowHeight(Font p_font)
		{
			return p_font.GetHeight() * 1.8f;
		}

		private float HeaderHeight(Font p_font)
		{
			return p_font.GetHeight() * 6f;
		}

		private int RowsPerPage(Rectangle p_bounds)
		{
			using (Font t_font = new Font(FontFamily.GenericSansSerif, c_FontSize))
			{
				return Math.Max(1, (int)((p_bounds.Height - HeaderHeight(t_font) - t_font.GetHeight() * 2) / RowHeight(t_font)));
			}
		}

		private int PageCount(Rectangle p_bounds)
		{
			int t_rows = RowsPerPage(p_bounds);
			return Math.Max(1, (m_RecordCount + t_rows - 1) / t_rows);
		}

		private Rectangle MarginBounds(PageSettings p_settings)
		{
			Rectangle t_page = p_settings.Bounds;
			Margins t_m = p_settings.Margins;
			return new Rectangle(t_page.Left + t_m.Left, t_page.Top + t_m.Top, t_page.Width - t_m.Left - t_m.Right, t_page.Height - t_m.Top - t_m.Bottom);
		}

		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle t_bounds = e.MarginBounds;
			int t_rows = RowsPerPage(t_bounds);
			using (Font t_font = new Font(FontFamily.GenericSansSerif, c_FontSize))
			using (Font t_bold = new Font(t_font, FontStyle.Bold))
			using (Font t_title = new Font(FontFamily.GenericSansSerif, c_FontSize * 1.6f, FontStyle.Bold))
			{
				StringFormat t_center = new StringFormat();
				t_center.Alignment = StringAlignment.Center;
				t_center.LineAlignment = StringAlignment.Center;
				float y = t_bounds.Top;
				g.DrawString(Text(GetWorkName) + " " + Text(GetPart), t_title, Brushes.Black, new RectangleF(t_bounds.Left, y, t_bounds.Width, t_title.GetHeight() * 1.5f), t_center);
				y += t_title.GetHeight() * 1.8f;
				g.DrawString("工程编号：" + Text(GetWorkCode) + "    建筑面积：" + Text(GetWorkArea), t_font, Brushes.Black, t_bounds.Left, y);
				y += t_font.GetHeight() * 1.3f;
				g.DrawString("编制：" + Text(GetEditMan) + "    审核：" + Text(GetCheckMan) + "    日期：" + Text(GetEditDate), t_font, Brushes.Black, t_bounds.Left, y);
				y = t_bounds.Top + HeaderHeight(t_font);

				float t_rowHeight = RowHeight(t_font);
				float t_colWidth = (float)t_bounds.Width / Math.Max(1, m_ColCount);
				StringFormat t_cell = new StringFormat();
				t_cell.LineAlignment = StringAlignment.Center;
				t_cell.Trimming = StringTrimming.EllipsisCharacter;
				for (int r = (m_Page - 1) * t_rows + 1; r <= Math.Min((int)m_RecordCount, m_Page * t_rows); r++)
				{
					Font t_rowFont = m_Kinds.ContainsKey(r) ? t_bold : t_font;
					for (int c = 1; c <= m_ColCount; c++)
					{
						RectangleF t_rect = new RectangleF(t_bounds.Left + (c - 1) * t_colWidth, y, t_colWidth, t_rowHeight);
						g.DrawRectangle(Pens.Black, t_rect.X, t_rect.Y, t_rect.Width, t_rect.Height);
						string t_text = m_Texts.ContainsKey(r) && m_Texts[r].ContainsKey(c) ? m_Texts[r][c] : "";
						if (t_text.StartsWith("@!") || t_text.StartsWith("!!"))
							DrawPicture(g, t_text.Substring(2), t_rect);
						else
						{
							if (t_text.StartsWith("!@"))
								t_text = t_text.Substring(2);
							g.DrawString(t_text, t_rowFont, Brushes.Black, RectangleF.Inflate(t_rect, -2, 0), t_cell);
						}
					}
					y += t_rowHeight;
				}
				g.DrawString("第 " + m_Page + " 页  共 " + m_PageCount + " 页", t_font, Brushes.Black, new RectangleF(t_bounds.Left, t_bounds.Bottom - t_font.GetHeight() * 1.5f, t_bounds.Width, t_font.GetHeight() * 1.5f), t_center);
			}
			e.HasMorePages = m_Page < m_LastPage;
			m_Page++;
		}

		// Draws the picture file scaled into the cell, keeping its proportions; a missing file leaves the cell empty.
		private void DrawPicture(Graphics g, string p_file, RectangleF p_rect)
		{
			if (!File.Exists(p_file))
				return;
			using (Image t_img = Image.FromStream(new MemoryStream(File.ReadAllBytes(p_file))))
			{
				float t_scale = Math.Min((p_rect.Width - 2) / t_img.Width, (p_rect.Height - 2) / t_img.Height);
				float w = t_img.Width * t_scale, h = t_img.Height * t_scale;
				g.DrawImage(t_img, p_rect.X + (p_rect.Width - w) / 2, p_rect.Y + (p_rect.Height - h) / 2, w, h);
			}
		}

		private static string Text(string p_value)
		{
			return p_value == null ? "" : p_value;
		}
	}
}
