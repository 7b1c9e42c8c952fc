// Stands in for the ComponentOne C1FlexGrid control (C1.Win.C1FlexGrid.C1FlexGrid), written from the project's
// callers: a plain WinForms grid that keeps its cells, lays them out (GetCellRect gives the real geometry the
// drawing code works over), paints them, scrolls, selects, edits in a TextBox or ComboBox, folds outline rows
// and raises the grid events the project handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class C1FlexGrid : Control, ISupportInitialize
	{
		private const int TreeIndent = 12, ButtonWidth = 16, SizeGrip = 3;

		private readonly RowCollection m_rows;
		private readonly ColumnCollection m_cols;
		private readonly CellStyleCollection m_styles;
		private readonly GridTree m_tree;
		private readonly VScrollBar m_vs = new VScrollBar();
		private readonly HScrollBar m_hs = new HScrollBar();
		private readonly TextBox m_text = new TextBox();
		private readonly ComboBox m_combo = new ComboBox();

		private int m_row = -1, m_col = -1, m_rowSel = -1, m_colSel = -1, m_top, m_left;
		private int m_mouseRow = -1, m_mouseCol = -1;
		private bool m_cursorMoved;   // the cursor was moved (by the user or the code), not only placed where the grid starts it
		private Control m_editor;
		private Cursor m_userCursor;
		private int m_editRow, m_editCol;
		private bool m_finishing, m_filling, m_leaving, m_redraw = true, m_syncing, m_dragSel, m_comboPicked;
		private bool[] m_hidden;
		private int m_sizeRow = -1, m_sizeCol = -1, m_sizeStart, m_sizeOrig, m_maxTop, m_maxLeft;
		private ScrollBars m_scrollBars = ScrollBars.Both;
		private Util.BaseControls.BorderStyleEnum m_border = Util.BaseControls.BorderStyleEnum.FixedSingle;
		private bool m_extendLastCol;
		private FocusRectEnum m_focusRect = FocusRectEnum.Solid;
		private HighLightEnum m_highLight = HighLightEnum.WithFocus;
		private AllowMergingEnum m_allowMerging = AllowMergingEnum.None;

		public C1FlexGrid()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			m_rows = new RowCollection(this);
			m_cols = new ColumnCollection(this);
			m_styles = new CellStyleCollection(this);
			m_tree = new GridTree(this);
			BackColor = SystemColors.Window;
			m_cols.Count = 10; m_cols.Fixed = 1;
			m_rows.Count = 50; m_rows.Fixed = 1;

			m_vs.Visible = m_hs.Visible = false;
			m_vs.Scroll += delegate { if (!m_syncing) ScrollTo(m_vs.Value, m_left); };
			m_hs.Scroll += delegate { if (!m_syncing) ScrollTo(m_top, m_hs.Value); };
			m_text.Visible = false; m_text.AutoSize = false; m_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
			m_combo.Visible = false;
			foreach (Control ed in new Control[] { m_text, m_combo })
			{
				ed.KeyDown += Editor_KeyDown;
				ed.KeyPress += Editor_KeyPress;
				ed.TextChanged += delegate { if (m_editor != null && !m_filling && ChangeEdit != null) ChangeEdit(this, EventArgs.Empty); };
				// Focus going elsewhere ends the edit without taking the focus back.
				ed.Leave += delegate { if (m_editor != null) { m_leaving = true; FinishEditing(true); m_leaving = false; } };
			}
			m_combo.DropDown += delegate
			{
				m_comboPicked = false;
				if (m_editor == m_combo && ComboDropDown != null) ComboDropDown(this, new RowColEventArgs(m_editRow, m_editCol));
			};
			m_combo.SelectionChangeCommitted += delegate { m_comboPicked = true; };
			m_combo.DropDownClosed += delegate
			{
				if (m_editor == m_combo && m_comboPicked) BeginInvoke((MethodInvoker)delegate { if (m_editor == m_combo) FinishEditing(true); });
			};
			Controls.AddRange(new Control[] { m_vs, m_hs, m_text, m_combo });
		}

		#region events
		public event RowColEventHandler AfterEdit, StartEdit, AfterResizeColumn, AfterResizeRow, CellButtonClick, ComboDropDown;
		public event RangeEventHandler AfterRowColChange, BeforeRowColChange, AfterScroll, BeforeScroll, BeforeSelChange;
		public event EventHandler ChangeEdit, SelChange;
		public event KeyEditEventHandler KeyDownEdit;
		public event KeyPressEditEventHandler KeyPressEdit;
		public event ValidateEditEventHandler ValidateEdit;
		#endregion

		#region properties
		public RowCollection Rows { get { return m_rows; } }
		public ColumnCollection Cols { get { return m_cols; } }
		public CellStyleCollection Styles { get { return m_styles; } }
		public GridTree Tree { get { return m_tree; } }

		public object this[int p_row, int p_col]
		{
			get { return m_rows[p_row][p_col]; }
			set { m_rows[p_row][p_col] = value; }
		}

		public int Row { get { return m_row; } set { Select(value, m_col, value, m_col); } }
		public int Col { get { return m_col; } set { Select(m_row, value, m_row, value); } }
		public int RowSel { get { return m_rowSel; } set { Select(m_row, m_col, value, m_colSel); } }
		public int ColSel { get { return m_colSel; } set { Select(m_row, m_col, m_rowSel, value); } }
		/// <summary>The first scrollable row shown.</summary>
		public int TopRow { get { return Math.Max(m_top, m_rows.Fixed); } set { ScrollTo(value, m_left); } }
		/// <summary>The first scrollable column shown.</summary>
		public int LeftCol { get { return Math.Max(m_left, m_cols.Fixed); } set { ScrollTo(m_top, value); } }
		/// <summary>The cell under the mouse (-1 outside the cells).</summary>
		public int MouseRow { get { return m_mouseRow; } }
		public int MouseCol { get { return m_mouseCol; } }

		/// <summary>The editor while a cell is edited (a TextBox, or a ComboBox for a list), else null.</summary>
		public Control Editor { get { return m_editor; } }
		public ComboBox ComboBoxEditor { get { return m_editor == m_combo ? m_combo : null; } }

		public bool AllowEditing { get; set; } = true;
		/// <summary>
		/// AllowDragging, AllowSorting and ShowSort are only stored: clicking a caption neither
		/// sorts nor moves columns, and no sort glyph is drawn. C1FlexGrid, by contrast, sorts and
		/// drags columns by mouse when these allow it.
		/// </summary>
		public AllowDraggingEnum AllowDragging { get; set; }
		public AllowResizingEnum AllowResizing { get; set; }
		public AllowSortingEnum AllowSorting { get; set; }
		public bool ShowSort { get; set; }
		/// <summary>
		/// Only MoveAcross acts here (see EnterAction); any other value, MoveDown included, makes
		/// Enter do nothing, whereas C1FlexGrid moves the cursor down for MoveDown.
		/// </summary>
		public KeyActionEnum KeyActionEnter { get; set; }
		public SelectionModeEnum SelectionMode { get; set; } = SelectionModeEnum.MultiRange;
		/// <summary>Kept as given; the style strings come from resources the project no longer has.</summary>
		public string StyleInfo { get; set; }

		public AllowMergingEnum AllowMerging { get { return m_allowMerging; } set { m_allowMerging = value; Invalidate(); } }
		public bool ExtendLastCol { get { return m_extendLastCol; } set { m_extendLastCol = value; LayoutChanged(); } }
		public FocusRectEnum FocusRect { get { return m_focusRect; } set { m_focusRect = value; Invalidate(); } }
		public HighLightEnum HighLight { get { return m_highLight; } set { m_highLight = value; Invalidate(); } }
		public ScrollBars ScrollBars { get { return m_scrollBars; } set { m_scrollBars = value; LayoutChanged(); } }
		public Util.BaseControls.BorderStyleEnum BorderStyle { get { return m_border; } set { m_border = value; LayoutChanged(); } }

		/// <summary>False stops painting until it is set back to true.</summary>
		public bool Redraw { get { return m_redraw; } set { m_redraw = value; if (value) LayoutChanged(); } }

		/// <summary>"count,fixed,0,0,0,defaultWidth,Columns:" then "i{Width:n;Caption:"t";TextAlign:x;TextAlignFixed:x;}\t" per column.</summary>
		public string ColumnInfo
		{
			get
			{
				string s = m_cols.Count + "," + m_cols.Fixed + ",0,0,0," + m_cols.DefaultWidth + ",Columns:";
				for (int c = 0; c < m_cols.Count; c++)
				{
					Column col = m_cols[c];
					s += c + "{" + (col.m_width >= 0 ? "Width:" + col.m_width + ";" : "") + (col.Caption != "" ? "Caption:\"" + col.Caption + "\";" : "")
						+ (col.m_align != null ? "TextAlign:" + col.m_align + ";" : "") + (col.m_alignFixed != null ? "TextAlignFixed:" + col.m_alignFixed + ";" : "") + "}\t";
				}
				return s;
			}
			set
			{
				if (value == null) return;
				int k = value.IndexOf("Columns:", StringComparison.Ordinal);
				string[] head = (k < 0 ? value : value.Substring(0, k)).Split(',');
				m_cols.Count = int.Parse(head[0]);
				m_cols.Fixed = int.Parse(head[1]);
				if (head.Length > 5 && int.Parse(head[5]) > 0) m_cols.DefaultWidth = int.Parse(head[5]);
				if (k < 0) return;
				foreach (string item in value.Substring(k + 8).Split('\t'))
				{
					int b = item.IndexOf('{');
					if (b <= 0) continue;
					Column col = m_cols[int.Parse(item.Substring(0, b))];
					foreach (string pair in item.Substring(b + 1).TrimEnd('}').Split(';'))
					{
						int p = pair.IndexOf(':');
						if (p < 0) continue;
						string key = pair.Substring(0, p), val = pair.Substring(p + 1).Trim('"');
						if (key == "Width") col.Width = int.Parse(val);
						else if (key == "Caption") col.Caption = val;
						else if (key == "TextAlign") col.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), val);
						else if (key == "TextAlignFixed") col.TextAlignFixed = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), val);
						else if (key == "Name") col.Name = val;
					}
				}
			}
		}
		#endregion

		#region ISupportInitialize
		public void BeginInit() { }
		public void EndInit() { LayoutChanged(); }
		#endregion

		#region methods
		public CellRange GetCellRange(int p_row, int p_col) { return new CellRange(this, p_row, p_col, p_row, p_col); }
		public CellRange GetCellRange(int p_r1, int p_c1, int p_r2, int p_c2) { return new CellRange(this, p_r1, p_c1, p_r2, p_c2); }

		/// <summary>The cell's rectangle in client coordinates, as drawn now (scrolled cells lie outside the view).</summary>
		public Rectangle GetCellRect(int p_row, int p_col)
		{
			return new Rectangle(ColLeft(p_col), RowTop(p_row), ColWidth(p_col), RowHeight(p_row));
		}

		public void SetCellStyle(int p_row, int p_col, CellStyle p_style)
		{
			m_rows[p_row].SetCellStyle(m_cols[p_col], p_style);
			Invalidate();
		}

		/// <summary>A new style holding what the cell shows: its own, row, column and Normal/Fixed settings merged.</summary>
		public CellStyle GetCellStyleDisplay(int p_row, int p_col)
		{
			CellStyle[] chain = StyleChain(p_row, p_col);
			CellStyle s = new CellStyle(this);
			s.m_back = Pick(chain, x => x.m_back);
			s.m_fore = Pick(chain, x => x.m_fore);
			s.m_comboList = chain.Select(x => x.m_comboList).FirstOrDefault(x => x != null);
			s.m_dataType = chain.Select(x => x.m_dataType).FirstOrDefault(x => x != null);
			s.m_align = CellAlign(p_row, p_col);
			return s;
		}

		public void SetCellImage(int p_row, int p_col, Image p_image)
		{
			m_rows[p_row].SetImage(m_cols[p_col], p_image);
			Invalidate();
		}

		/// <summary>Content clears the cell's value and image.</summary>
		public void Clear(ClearFlags p_flags, int p_row, int p_col)
		{
			// p_flags is not read, so Style or All clears no cell style here, unlike C1FlexGrid,
			// where those flags also clear the styles.
			m_rows[p_row].SetData(m_cols[p_col], null);
			m_rows[p_row].SetImage(m_cols[p_col], null);
			Invalidate();
		}

		public void RemoveItem(int p_row) { m_rows.Remove(p_row); }

		public void Sort(SortFlags p_flags, int p_col) { Sort(p_flags, p_col, p_col); }

		/// <summary>Sorts the scrollable rows by the columns p_col1..p_col2 (numbers as numbers, else as text).</summary>
		public void Sort(SortFlags p_flags, int p_col1, int p_col2)
		{
			// p_flags is not read, so the sort is always ascending; C1FlexGrid sorts descending
			// when SortFlags.Descending is given.
			FinishEditing(true);
			List<Row> list = m_rows.List;
			int f = m_rows.Fixed;
			if (list.Count - f < 2) return;
			Column[] keys = Enumerable.Range(p_col1, p_col2 - p_col1 + 1).Select(c => m_cols[c]).ToArray();
			List<Row> sorted = list.Skip(f).OrderBy(r => r, Comparer<Row>.Create((a, b) =>
			{
				foreach (Column k in keys)
				{
					int d = CompareValues(a.GetData(k), b.GetData(k));
					if (d != 0) return d;
				}
				return 0;
			})).ToList();
			list.RemoveRange(f, list.Count - f);
			list.AddRange(sorted);
			LayoutChanged();
		}

		/// <summary>Opens the editor on the current cell.</summary>
		public void StartEditing() { BeginEditAt(m_row, m_col, null); }
		#endregion

		#region layout
		internal int BorderWidth
		{
			get
			{
				switch (m_border)
				{
					case Util.BaseControls.BorderStyleEnum.None: return 0;
					case Util.BaseControls.BorderStyleEnum.FixedSingle:
					case Util.BaseControls.BorderStyleEnum.Flat:
					case Util.BaseControls.BorderStyleEnum.Light3D: return 1;
					default: return 2;
				}
			}
		}

		/// <summary>The part of the client area the cells are drawn in.</summary>
		private Rectangle CellArea
		{
			get
			{
				Rectangle r = ClientRectangle;
				r.Inflate(-BorderWidth, -BorderWidth);
				if (m_vs.Visible) r.Width -= m_vs.Width;
				if (m_hs.Visible) r.Height -= m_hs.Height;
				return r;
			}
		}

		/// <param name="p_fixedChanged">The fixed count changed: a cursor now on a fixed row or column, or one never moved,
		/// goes to the first scrollable row and column.</param>
		internal void LayoutChanged(bool p_fixedChanged = false)
		{
			m_hidden = null;
			if (m_rows == null || m_cols == null) return;
			if (p_fixedChanged && (m_row < m_rows.Fixed || !m_cursorMoved)) m_row = m_rowSel = -1;
			if (p_fixedChanged && (m_col < m_cols.Fixed || !m_cursorMoved)) m_col = m_colSel = -1;
			// A cursor outside the cells goes to the nearest scrollable one (none when there is none).
			if (m_row < 0 || m_row >= m_rows.Count) m_row = m_rows.Count <= m_rows.Fixed ? -1 : m_row < 0 ? m_rows.Fixed : m_rows.Count - 1;
			if (m_col < 0 || m_col >= m_cols.Count) m_col = m_cols.Count <= m_cols.Fixed ? -1 : m_col < 0 ? m_cols.Fixed : m_cols.Count - 1;
			if (m_rowSel < 0 || m_rowSel >= m_rows.Count) m_rowSel = m_row;
			if (m_colSel < 0 || m_colSel >= m_cols.Count) m_colSel = m_col;
			if (!m_redraw) return;
			UpdateScrollBars();
			Invalidate();
		}

		internal void RowMoved(int p_from, int p_to)
		{
			if (m_row == p_from) m_row = m_rowSel = p_to;
		}

		/// <summary>Rows inside a collapsed outline node are hidden.</summary>
		private bool IsHidden(int p_row)
		{
			if (m_hidden == null || m_hidden.Length != m_rows.Count)
			{
				m_hidden = new bool[m_rows.Count];
				int collapsed = -1;
				for (int r = m_rows.Fixed; r < m_rows.Count; r++)
				{
					Row row = m_rows[r];
					if (row.IsNode && (collapsed < 0 || row.Node.Level <= collapsed))
					{
						collapsed = row.Node.Expanded ? -1 : row.Node.Level;
						continue;
					}
					m_hidden[r] = collapsed >= 0;
				}
			}
			return m_hidden[p_row];
		}

		internal int RowHeight(int p_row)
		{
			if (IsHidden(p_row)) return 0;
			return Math.Max(m_rows[p_row].Height, m_rows.MinSize);
		}

		internal int ColWidthRaw(int p_col)
		{
			Column col = m_cols[p_col];
			if (!col.Visible) return 0;
			return Math.Max(col.Width, m_cols.MinSize);
		}

		private int LastVisibleCol()
		{
			for (int c = m_cols.Count - 1; c >= 0; c--) if (ColWidthRaw(c) > 0) return c;
			return -1;
		}

		private int ColWidth(int p_col)
		{
			int w = ColWidthRaw(p_col);
			if (m_extendLastCol && p_col == LastVisibleCol())
			{
				int right = ColLeft(p_col) + w, edge = CellArea.Right;
				if (right < edge) w += edge - right;
			}
			return w;
		}

		private int RowTop(int p_row)
		{
			int y = CellArea.Top, f = m_rows.Fixed;
			if (p_row < f) { for (int r = 0; r < p_row; r++) y += RowHeight(r); return y; }
			for (int r = 0; r < f; r++) y += RowHeight(r);
			int top = TopRow;
			if (p_row >= top) for (int r = top; r < p_row; r++) y += RowHeight(r);
			else for (int r = p_row; r < top; r++) y -= RowHeight(r);
			return y;
		}

		private int ColLeft(int p_col)
		{
			int x = CellArea.Left, f = m_cols.Fixed;
			if (p_col < f) { for (int c = 0; c < p_col; c++) x += ColWidthRaw(c); return x; }
			for (int c = 0; c < f; c++) x += ColWidthRaw(c);
			int left = LeftCol;
			if (p_col >= left) for (int c = left; c < p_col; c++) x += ColWidthRaw(c);
			else for (int c = p_col; c < left; c++) x -= ColWidthRaw(c);
			return x;
		}

		/// <summary>The largest TopRow that still fills the view (and likewise for LeftCol).</summary>
		private int MaxTop(int p_avail)
		{
			int f = m_rows.Fixed, sum = 0, t = m_rows.Count;
			for (int r = 0; r < f; r++) p_avail -= RowHeight(r);
			while (t > f && sum + RowHeight(t - 1) <= p_avail) sum += RowHeight(--t);
			return Math.Max(f, Math.Min(t, m_rows.Count - 1));
		}

		private int MaxLeft(int p_avail)
		{
			int f = m_cols.Fixed, sum = 0, t = m_cols.Count;
			for (int c = 0; c < f; c++) p_avail -= ColWidthRaw(c);
			while (t > f && sum + ColWidthRaw(t - 1) <= p_avail) sum += ColWidthRaw(--t);
			return Math.Max(f, Math.Min(t, m_cols.Count - 1));
		}

		private void UpdateScrollBars()
		{
			if (m_vs == null) return;
			m_syncing = true;
			Rectangle all = ClientRectangle;
			all.Inflate(-BorderWidth, -BorderWidth);
			int totalH = 0, totalW = 0;
			for (int r = 0; r < m_rows.Count; r++) totalH += RowHeight(r);
			for (int c = 0; c < m_cols.Count; c++) totalW += ColWidthRaw(c);
			bool v = (m_scrollBars & ScrollBars.Vertical) != 0 && totalH > all.Height;
			bool h = (m_scrollBars & ScrollBars.Horizontal) != 0 && totalW > all.Width - (v ? m_vs.Width : 0);
			if (!v && h) v = (m_scrollBars & ScrollBars.Vertical) != 0 && totalH > all.Height - m_hs.Height;
			int availH = all.Height - (h ? m_hs.Height : 0), availW = all.Width - (v ? m_vs.Width : 0);
			// Without scroll bars the cells still scroll to keep the cursor in view.
			int maxTop = MaxTop(availH), maxLeft = MaxLeft(availW);
			m_maxTop = maxTop; m_maxLeft = maxLeft;
			m_top = Math.Min(m_top, maxTop);
			m_left = Math.Max(m_cols.Fixed, Math.Min(m_left, maxLeft));
			m_vs.Visible = v; m_hs.Visible = h;
			if (v)
			{
				m_vs.SetBounds(all.Right - m_vs.Width, all.Top, m_vs.Width, availH);
				m_vs.Minimum = m_rows.Fixed; m_vs.LargeChange = 1; m_vs.Maximum = maxTop; m_vs.Value = TopRow;
			}
			if (h)
			{
				m_hs.SetBounds(all.Left, all.Bottom - m_hs.Height, availW, m_hs.Height);
				m_hs.Minimum = m_cols.Fixed; m_hs.LargeChange = 1; m_hs.Maximum = maxLeft; m_hs.Value = m_left;
			}
			m_syncing = false;
			PlaceEditor();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			UpdateScrollBars();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_text.Font = m_combo.Font = Font;
			LayoutChanged();
		}

		private void HitTest(Point p_pt, out int p_row, out int p_col)
		{
			p_row = p_col = -1;
			Rectangle a = CellArea;
			if (!a.Contains(p_pt)) return;
			for (int r = 0; r < m_rows.Count; r++)
			{
				if (r >= m_rows.Fixed && r < TopRow) continue;
				int y = RowTop(r), h = RowHeight(r);
				if (y > a.Bottom) break;
				if (h > 0 && p_pt.Y >= y && p_pt.Y < y + h) { p_row = r; break; }
			}
			for (int c = 0; c < m_cols.Count; c++)
			{
				if (c >= m_cols.Fixed && c < LeftCol) continue;
				int x = ColLeft(c), w = ColWidth(c);
				if (x > a.Right) break;
				if (w > 0 && p_pt.X >= x && p_pt.X < x + w) { p_col = c; break; }
			}
			if (p_row < 0 || p_col < 0) p_row = p_col = -1;
		}

		/// <summary>Scrolls so that the cell is in view.</summary>
		private void ShowCell(int p_row, int p_col)
		{
			Rectangle a = CellArea;
			int top = m_top, left = m_left;
			if (p_row >= m_rows.Fixed && p_row < m_rows.Count)
			{
				if (p_row < TopRow) top = p_row;
				else
				{
					int y = RowTop(p_row) + RowHeight(p_row);
					for (int r = TopRow; y > a.Bottom && r < p_row; r++) { y -= RowHeight(r); top = r + 1; }
				}
			}
			if (p_col >= m_cols.Fixed && p_col < m_cols.Count)
			{
				if (p_col < LeftCol) left = p_col;
				else
				{
					int x = ColLeft(p_col) + ColWidthRaw(p_col);
					for (int c = LeftCol; x > a.Right && c < p_col; c++) { x -= ColWidthRaw(c); left = c + 1; }
				}
			}
			ScrollTo(top, left);
		}

		private void ScrollTo(int p_top, int p_left)
		{
			p_top = Math.Max(Math.Min(p_top, m_maxTop), m_rows.Fixed);
			p_left = Math.Max(Math.Min(p_left, m_maxLeft), m_cols.Fixed);
			if (p_top == TopRow && p_left == m_left) return;
			CellRange oldR = new CellRange(this, TopRow, LeftCol, TopRow, LeftCol), newR = new CellRange(this, p_top, p_left, p_top, p_left);
			RangeEventArgs e = new RangeEventArgs(oldR, newR);
			if (BeforeScroll != null) BeforeScroll(this, e);
			if (e.Cancel) { UpdateScrollBars(); return; }
			m_top = p_top; m_left = p_left;
			UpdateScrollBars();
			Invalidate();
			if (AfterScroll != null) AfterScroll(this, new RangeEventArgs(oldR, new CellRange(this, TopRow, LeftCol, TopRow, LeftCol)));
		}
		#endregion

		#region selection
		/// <summary>Moves the cursor to (p_row,p_col) and the selection end to (p_rowSel,p_colSel), ending any edit first.</summary>
		private bool Select(int p_row, int p_col, int p_rowSel, int p_colSel)
		{
			if (p_row == m_row && p_col == m_col && p_rowSel == m_rowSel && p_colSel == m_colSel) return true;
			if (!FinishEditing(true)) return false;
			CellRange oldR = new CellRange(this, m_row, m_col, m_rowSel, m_colSel), newR = new CellRange(this, p_row, p_col, p_rowSel, p_colSel);
			bool moved = p_row != m_row || p_col != m_col;
			RangeEventArgs e = new RangeEventArgs(oldR, newR);
			if (moved && BeforeRowColChange != null) { BeforeRowColChange(this, e); if (e.Cancel) return false; }
			if (BeforeSelChange != null) { BeforeSelChange(this, e); if (e.Cancel) return false; }
			m_row = p_row; m_col = p_col; m_rowSel = p_rowSel; m_colSel = p_colSel; m_cursorMoved = true;
			ShowCell(m_rowSel, m_colSel);
			Invalidate();
			if (moved && AfterRowColChange != null) AfterRowColChange(this, new RangeEventArgs(oldR, newR));
			if (SelChange != null) SelChange(this, EventArgs.Empty);
			return true;
		}

		private bool IsSelected(int p_row, int p_col)
		{
			if (m_row < 0 || m_col < 0 || p_row < m_rows.Fixed || p_col < m_cols.Fixed) return false;
			bool inRows = p_row >= Math.Min(m_row, m_rowSel) && p_row <= Math.Max(m_row, m_rowSel);
			switch (SelectionMode)
			{
				case SelectionModeEnum.ListBox: return inRows;
				case SelectionModeEnum.MultiRange: return inRows && p_col >= Math.Min(m_col, m_colSel) && p_col <= Math.Max(m_col, m_colSel);
				default: return p_row == m_row && p_col == m_col;
			}
		}

		/// <summary>The next row (or column) from p_from in direction p_step that is shown, or p_from when there is none.</summary>
		private int Step(int p_from, int p_step, int p_count, bool p_rows)
		{
			int fixedN = p_rows ? m_rows.Fixed : m_cols.Fixed, i = p_from;
			for (int n = 0; n < Math.Abs(p_step); n++)
			{
				int j = i + Math.Sign(p_step);
				while (j >= fixedN && j < p_count && (p_rows ? RowHeight(j) : ColWidthRaw(j)) == 0) j += Math.Sign(p_step);
				if (j < fixedN || j >= p_count) break;
				i = j;
			}
			return i;
		}

		private void MoveBy(int p_dRow, int p_dCol, bool p_extend)
		{
			if (m_row < 0 || m_col < 0) return;
			bool extend = p_extend && SelectionMode != SelectionModeEnum.Cell;
			int r = Step(extend ? m_rowSel : m_row, p_dRow, m_rows.Count, true), c = Step(extend ? m_colSel : m_col, p_dCol, m_cols.Count, false);
			if (extend) Select(m_row, m_col, r, c); else Select(r, c, r, c);
		}

		/// <summary>Enter with MoveAcross goes to the next column, or to the first column of the next row.</summary>
		private void EnterAction()
		{
			if (KeyActionEnter != KeyActionEnum.MoveAcross || m_row < 0) return;
			int c = Step(m_col, 1, m_cols.Count, false);
			if (c != m_col) { Select(m_row, c, m_row, c); return; }
			int r = Step(m_row, 1, m_rows.Count, true);
			c = ColWidthRaw(m_cols.Fixed) > 0 ? m_cols.Fixed : Step(m_cols.Fixed, 1, m_cols.Count, false);
			if (r != m_row) Select(r, c, r, c);
		}
		#endregion

		#region editing
		private bool BeginEditAt(int p_row, int p_col, string p_typed)
		{
			if (!AllowEditing || p_row < m_rows.Fixed || p_col < m_cols.Fixed || p_row >= m_rows.Count || p_col >= m_cols.Count) return false;
			if (m_editor != null)
			{
				if (m_editRow == p_row && m_editCol == p_col) return true;
				if (!FinishEditing(true)) return false;
			}
			string list = GetCellStyleDisplay(p_row, p_col).ComboList, text = CellText(p_row, p_col);
			Control ed = m_text;
			m_editor = ed; m_editRow = p_row; m_editCol = p_col;
			m_filling = true;
			if (list != "" && list != "...")
			{
				ed = m_combo; m_editor = ed;
				m_combo.Items.Clear();
				m_combo.Items.AddRange(list.Split('|').Where(x => x != "").Cast<object>().ToArray());
				m_combo.DropDownStyle = list.StartsWith("|") ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
				if (m_combo.DropDownStyle == ComboBoxStyle.DropDownList) m_combo.SelectedIndex = m_combo.Items.IndexOf(text);
				else m_combo.Text = text;
			}
			else m_text.Text = text;
			m_filling = false;
			RowColEventArgs e = new RowColEventArgs(p_row, p_col);
			if (StartEdit != null) StartEdit(this, e);
			if (e.Cancel || m_editor != ed) { if (m_editor == ed) m_editor = null; return false; }
			ShowCell(p_row, p_col);
			PlaceEditor();
			ed.Visible = true;
			ed.BringToFront();
			ed.Focus();
			if (p_typed != null)
			{
				if (ed == m_text) { m_text.Text = p_typed; m_text.SelectionStart = m_text.Text.Length; }
				else if (m_combo.DropDownStyle == ComboBoxStyle.DropDown) { m_combo.Text = p_typed; m_combo.SelectionStart = m_combo.Text.Length; }
				else
				{
					for (int i = 0; i < m_combo.Items.Count; i++)
						if (m_combo.Items[i].ToString().StartsWith(p_typed)) { m_combo.SelectedIndex = i; break; }
				}
			}
			else if (ed == m_text) m_text.SelectAll();
			return true;
		}

		private void PlaceEditor()
		{
			if (m_editor == null) return;
			Rectangle r = GetCellRect(m_editRow, m_editCol);
			if (m_editor == m_text) m_text.SetBounds(r.X + 1, r.Y + 1, Math.Max(r.Width - 2, 1), Math.Max(r.Height - 2, 1));
			else m_combo.SetBounds(r.X, r.Y, Math.Max(r.Width, 1), m_combo.Height);
		}

		/// <summary>Closes the editor; with p_commit ValidateEdit is raised first, then the text goes into the cell and
		/// AfterEdit is raised. When either handler cancels, editing goes on in the same cell and false is returned;
		/// a cancelled ValidateEdit leaves the cell as it was.</summary>
		private bool FinishEditing(bool p_commit)
		{
			if (m_editor == null) return true;
			if (m_finishing) return false;
			if (p_commit && ValidateEdit != null)
			{
				ValidateEditEventArgs v = new ValidateEditEventArgs(m_editRow, m_editCol);
				m_finishing = true;
				try { ValidateEdit(this, v); }
				finally { m_finishing = false; }
				if (v.Cancel) return false;
			}
			m_finishing = true;
			bool reopen = false;
			int r, c;
			try
			{
				Control ed = m_editor;
				r = m_editRow; c = m_editCol;
				string text = ed.Text;
				m_editor = null;
				if (!m_leaving && ed.ContainsFocus) Focus();
				ed.Visible = false;
				if (p_commit)
				{
					if (text != CellText(r, c)) this[r, c] = text;
					RowColEventArgs e = new RowColEventArgs(r, c);
					if (AfterEdit != null) AfterEdit(this, e);
					reopen = e.Cancel;
				}
				Invalidate();
			}
			finally { m_finishing = false; }
			if (reopen) BeginEditAt(r, c, null);
			return !reopen;
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (m_editor == null) return;
			KeyEditEventArgs ke = new KeyEditEventArgs(m_editRow, m_editCol, e.KeyData);
			if (KeyDownEdit != null) KeyDownEdit(this, ke);
			if (ke.Handled || m_editor == null) { e.Handled = true; return; }
			switch (e.KeyCode)
			{
				case Keys.Escape:
					FinishEditing(false);
					e.Handled = e.SuppressKeyPress = true;
					break;
				case Keys.Return:
					if (FinishEditing(true)) EnterAction();
					e.Handled = e.SuppressKeyPress = true;
					break;
				case Keys.Up:
				case Keys.Down:
					if (m_editor != m_text) break;
					if (FinishEditing(true)) MoveBy(e.KeyCode == Keys.Up ? -1 : 1, 0, false);
					e.Handled = true;
					break;
			}
		}

		private void Editor_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (m_editor == null) return;
			KeyPressEditEventArgs ke = new KeyPressEditEventArgs(m_editRow, m_editCol, e.KeyChar);
			if (KeyPressEdit != null) KeyPressEdit(this, ke);
			if (ke.Handled) e.Handled = true;
		}
		#endregion

		#region mouse and keys
		private Rectangle ButtonRect(int p_row, int p_col)
		{
			Rectangle r = GetCellRect(p_row, p_col);
			return new Rectangle(r.Right - ButtonWidth - 1, r.Top + 1, ButtonWidth, Math.Max(r.Height - 3, 1));
		}

		/// <summary>The +/- box of an outline node that has rows under it, else empty.</summary>
		private Rectangle SymbolRect(int p_row)
		{
			int c = m_tree.Column;
			if (c < 0 || c >= m_cols.Count || p_row < m_rows.Fixed || (m_tree.Style & TreeStyleFlags.Symbols) == 0) return Rectangle.Empty;
			Row row = m_rows[p_row];
			if (!row.IsNode || p_row + 1 >= m_rows.Count) return Rectangle.Empty;
			Row next = m_rows[p_row + 1];
			if (next.IsNode && next.Node.Level <= row.Node.Level) return Rectangle.Empty;
			Rectangle r = GetCellRect(p_row, c);
			return new Rectangle(r.X + row.Node.Level * TreeIndent + 2, r.Y + (r.Height - 9) / 2, 9, 9);
		}

		/// <summary>The outline level a row is drawn at: a node's own level, a plain row one deeper than the
		/// node above; -1 when there is no node above.</summary>
		private int IndentLevel(int p_row)
		{
			for (int r = p_row; r >= m_rows.Fixed; r--)
				if (m_rows[r].IsNode) return m_rows[r].Node.Level + (r == p_row ? 0 : 1);
			return -1;
		}

		private bool FindSizer(Point p_pt, out int p_row, out int p_col)
		{
			p_row = p_col = -1;
			// Only AllowResizingEnum.Both enables sizing in this stub; C1FlexGrid also sizes
			// columns alone for Columns and rows alone for Rows.
			if (AllowResizing != AllowResizingEnum.Both) return false;
			int r, c;
			HitTest(p_pt, out r, out c);
			if (r < 0) return false;
			if (r < m_rows.Fixed)
			{
				for (int i = 0; i < m_cols.Count; i++)
				{
					if (i >= m_cols.Fixed && i < LeftCol) continue;
					int right = ColLeft(i) + ColWidth(i);
					if (ColWidthRaw(i) > 0 && Math.Abs(p_pt.X - right) <= SizeGrip) { p_col = i; return true; }
				}
			}
			if (c < m_cols.Fixed)
			{
				for (int i = 0; i < m_rows.Count; i++)
				{
					if (i >= m_rows.Fixed && i < TopRow) continue;
					int bottom = RowTop(i) + RowHeight(i);
					if (RowHeight(i) > 0 && Math.Abs(p_pt.Y - bottom) <= SizeGrip) { p_row = i; return true; }
				}
			}
			return false;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			HitTest(e.Location, out m_mouseRow, out m_mouseCol);
			if (!FinishEditing(true)) return;
			Focus();
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			int sr, sc;
			if (FindSizer(e.Location, out sr, out sc))
			{
				m_sizeRow = sr; m_sizeCol = sc;
				m_sizeStart = sc >= 0 ? e.X : e.Y;
				m_sizeOrig = sc >= 0 ? ColWidthRaw(sc) : RowHeight(sr);
				Capture = true;
				return;
			}
			int r = m_mouseRow, c = m_mouseCol;
			if (r < 0) return;
			if (SymbolRect(r).Contains(e.Location))
			{
				m_rows[r].Node.Expanded = !m_rows[r].Node.Expanded;
				return;
			}
			if (r < m_rows.Fixed || c < m_cols.Fixed) return;
			bool wasCurrent = r == m_row && c == m_col;
			if (wasCurrent && GetCellStyleDisplay(r, c).ComboList == "..." && ButtonRect(r, c).Contains(e.Location))
			{
				if (CellButtonClick != null) CellButtonClick(this, new RowColEventArgs(r, c));
				return;
			}
			if ((ModifierKeys & Keys.Shift) != 0 && SelectionMode != SelectionModeEnum.Cell) Select(m_row, m_col, r, c);
			else if (!Select(r, c, r, c)) return;
			m_dragSel = SelectionMode != SelectionModeEnum.Cell;
			if (wasCurrent && BeginEditAt(r, c, null) && m_editor == m_combo && ButtonRect(r, c).Contains(e.Location)) m_combo.DroppedDown = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			HitTest(e.Location, out m_mouseRow, out m_mouseCol);
			if (m_sizeCol >= 0) { m_cols[m_sizeCol].Width = Math.Max(0, m_sizeOrig + e.X - m_sizeStart); Update(); }
			else if (m_sizeRow >= 0) { m_rows[m_sizeRow].Height = Math.Max(0, m_sizeOrig + e.Y - m_sizeStart); Update(); }
			else if (m_dragSel && e.Button == MouseButtons.Left && m_mouseRow >= m_rows.Fixed && m_mouseCol >= m_cols.Fixed)
				Select(m_row, m_col, m_mouseRow, m_mouseCol);
			else if (AllowResizing == AllowResizingEnum.Both)
			{
				// Over a column or row edge the cursor shows the split; the caller's own cursor comes back after.
				int sr, sc;
				bool onEdge = FindSizer(e.Location, out sr, out sc);
				if (onEdge && m_userCursor == null) { m_userCursor = Cursor; Cursor = sc >= 0 ? Cursors.VSplit : Cursors.HSplit; }
				else if (!onEdge && m_userCursor != null) { Cursor = m_userCursor; m_userCursor = null; }
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_dragSel = false;
			int sr = m_sizeRow, sc = m_sizeCol;
			m_sizeRow = m_sizeCol = -1;
			if (sc >= 0) { Capture = false; if (AfterResizeColumn != null) AfterResizeColumn(this, new RowColEventArgs(-1, sc)); }
			if (sr >= 0) { Capture = false; if (AfterResizeRow != null) AfterResizeRow(this, new RowColEventArgs(sr, -1)); }
			base.OnMouseUp(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (m_editor == null && m_mouseRow == m_row && m_mouseCol == m_col) BeginEditAt(m_row, m_col, null);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (m_vs.Visible) ScrollTo(TopRow - e.Delta / 120 * 3, m_left);
		}

		protected override void OnEnter(EventArgs e) { base.OnEnter(e); Invalidate(); }
		protected override void OnLeave(EventArgs e) { base.OnLeave(e); Invalidate(); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
				case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: case Keys.Return:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || m_editor != null) return;
			int page = Math.Max(1, CellArea.Height / Math.Max(1, m_rows.DefaultHeight) - 1);
			switch (e.KeyCode)
			{
				case Keys.Up: MoveBy(-1, 0, e.Shift); break;
				case Keys.Down: MoveBy(1, 0, e.Shift); break;
				case Keys.Left: MoveBy(0, -1, e.Shift); break;
				case Keys.Right: MoveBy(0, 1, e.Shift); break;
				case Keys.PageUp: MoveBy(-page, 0, e.Shift); break;
				case Keys.PageDown: MoveBy(page, 0, e.Shift); break;
				case Keys.Home: MoveBy(0, -m_cols.Count, e.Shift); break;
				case Keys.End: MoveBy(0, m_cols.Count, e.Shift); break;
				case Keys.Return: EnterAction(); break;
				case Keys.F2: BeginEditAt(m_row, m_col, null); break;
				default: return;
			}
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar)) return;
			// Characters still queued for the grid after the editor opened (input-method text) go on in the editor.
			if (m_editor == m_text) m_text.SelectedText = e.KeyChar.ToString();
			else if (m_editor == null && BeginEditAt(m_row, m_col, e.KeyChar.ToString())) e.Handled = true;
		}
		#endregion

		#region painting
		private static Color Pick(CellStyle[] p_chain, Func<CellStyle, Color> p_get)
		{
			foreach (CellStyle s in p_chain) { Color c = p_get(s); if (!c.IsEmpty) return c; }
			return Color.Empty;
		}

		/// <summary>The styles that apply to a cell, nearest first.</summary>
		private CellStyle[] StyleChain(int p_row, int p_col)
		{
			Row row = m_rows[p_row];
			Column col = m_cols[p_col];
			bool isFixed = p_row < m_rows.Fixed || p_col < m_cols.Fixed;
			CellStyle[] chain = isFixed
				? new[] { row.GetCellStyle(col), m_styles.Fixed }
				: new[] { row.GetCellStyle(col), row.OwnStyle, col.OwnStyle, m_styles.Normal };
			return chain.Where(s => s != null).ToArray();
		}

		private TextAlignEnum CellAlign(int p_row, int p_col)
		{
			bool isFixed = p_row < m_rows.Fixed || p_col < m_cols.Fixed;
			CellStyle[] chain = StyleChain(p_row, p_col);
			foreach (CellStyle s in chain.Take(chain.Length - 1)) if (s.m_align != null) return s.m_align.Value;
			TextAlignEnum? colAlign = isFixed ? m_cols[p_col].m_alignFixed : m_cols[p_col].m_align;
			return colAlign ?? chain[chain.Length - 1].m_align ?? TextAlignEnum.LeftCenter;
		}

		private string CellText(int p_row, int p_col)
		{
			return Convert.ToString(this[p_row, p_col], CultureInfo.CurrentCulture) ?? "";
		}

		private static int CompareValues(object p_a, object p_b)
		{
			string a = Convert.ToString(p_a) ?? "", b = Convert.ToString(p_b) ?? "";
			double x, y;
			if (double.TryParse(a, out x) && double.TryParse(b, out y)) return x.CompareTo(y);
			return string.Compare(a, b, StringComparison.CurrentCulture);
		}

		private bool MergesAt(int p_row, int p_col, bool p_alongRow)
		{
			if (m_allowMerging == AllowMergingEnum.None) return false;
			if (m_allowMerging == AllowMergingEnum.FixedOnly && p_row >= m_rows.Fixed && p_col >= m_cols.Fixed) return false;
			return p_alongRow ? m_rows[p_row].AllowMerging : m_cols[p_col].AllowMerging;
		}

		/// <summary>The block a cell is drawn in: neighbours with the same text along a merging row (or else
		/// along a merging column) join it, within the fixed or the scrollable part.</summary>
		private CellRange MergedRange(int p_row, int p_col)
		{
			string text = CellText(p_row, p_col);
			int r1 = p_row, r2 = p_row, c1 = p_col, c2 = p_col;
			if (text != "" && MergesAt(p_row, p_col, true))
			{
				int lo = p_col < m_cols.Fixed ? 0 : m_cols.Fixed, hi = p_col < m_cols.Fixed ? m_cols.Fixed - 1 : m_cols.Count - 1;
				while (c1 > lo && CellText(p_row, c1 - 1) == text) c1--;
				while (c2 < hi && CellText(p_row, c2 + 1) == text) c2++;
			}
			if (text != "" && c1 == c2 && MergesAt(p_row, p_col, false))
			{
				int lo = p_row < m_rows.Fixed ? 0 : m_rows.Fixed, hi = p_row < m_rows.Fixed ? m_rows.Fixed - 1 : m_rows.Count - 1;
				while (r1 > lo && CellText(r1 - 1, p_col) == text && MergesAt(r1 - 1, p_col, false) && !JoinsAlongRow(r1 - 1, p_col)) r1--;
				while (r2 < hi && CellText(r2 + 1, p_col) == text && MergesAt(r2 + 1, p_col, false) && !JoinsAlongRow(r2 + 1, p_col)) r2++;
			}
			return new CellRange(this, r1, c1, r2, c2);
		}

		/// <summary>Whether the cell already joins a neighbour along its merging row (so it joins no column block).</summary>
		private bool JoinsAlongRow(int p_row, int p_col)
		{
			string text = CellText(p_row, p_col);
			int lo = p_col < m_cols.Fixed ? 0 : m_cols.Fixed, hi = p_col < m_cols.Fixed ? m_cols.Fixed - 1 : m_cols.Count - 1;
			return text != "" && MergesAt(p_row, p_col, true) && ((p_col > lo && CellText(p_row, p_col - 1) == text) || (p_col < hi && CellText(p_row, p_col + 1) == text));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!m_redraw) return;
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			Rectangle a = CellArea;
			int fr = m_rows.Fixed, fc = m_cols.Fixed;
			int fh = 0, fw = 0;
			for (int r = 0; r < fr; r++) fh += RowHeight(r);
			for (int c = 0; c < fc; c++) fw += ColWidthRaw(c);
			// The four parts: fixed corner, caption rows, caption columns and the scrolling cells.
			PaintPart(g, Rectangle.Intersect(a, new Rectangle(a.X, a.Y, fw, fh)), 0, fr, 0, fc);
			PaintPart(g, Rectangle.Intersect(a, new Rectangle(a.X + fw, a.Y, a.Width - fw, fh)), 0, fr, LeftCol, m_cols.Count);
			PaintPart(g, Rectangle.Intersect(a, new Rectangle(a.X, a.Y + fh, fw, a.Height - fh)), TopRow, m_rows.Count, 0, fc);
			PaintPart(g, Rectangle.Intersect(a, new Rectangle(a.X + fw, a.Y + fh, a.Width - fw, a.Height - fh)), TopRow, m_rows.Count, LeftCol, m_cols.Count);
			g.ResetClip();
			if (m_vs.Visible && m_hs.Visible) g.FillRectangle(SystemBrushes.Control, m_vs.Left, m_hs.Top, m_vs.Width, m_hs.Height);
			PaintBorder(g);
			base.OnPaint(e);
		}

		private void PaintPart(Graphics g, Rectangle p_clip, int p_r0, int p_r1, int p_c0, int p_c1)
		{
			if (p_clip.Width <= 0 || p_clip.Height <= 0) return;
			g.SetClip(p_clip);
			for (int r = p_r0; r < p_r1; r++)
			{
				int y = RowTop(r);
				if (y > p_clip.Bottom) break;
				if (RowHeight(r) == 0) continue;
				for (int c = p_c0; c < p_c1; c++)
				{
					int x = ColLeft(c);
					if (x > p_clip.Right) break;
					if (ColWidthRaw(c) == 0) continue;
					CellRange m = MergedRange(r, c);
					// A merged block is drawn once, from its first cell in view.
					if (r != Math.Max(m.r1, p_r0) || c != Math.Max(m.c1, p_c0)) continue;
					Rectangle r1 = GetCellRect(m.r1, m.c1), r2 = GetCellRect(m.r2, Math.Min(m.c2, LastVisibleCol()));
					PaintCell(g, r, c, Rectangle.FromLTRB(r1.Left, r1.Top, r2.Right, r2.Bottom));
				}
			}
		}

		private void PaintCell(Graphics g, int p_row, int p_col, Rectangle p_rc)
		{
			bool isFixed = p_row < m_rows.Fixed || p_col < m_cols.Fixed;
			CellStyle[] chain = StyleChain(p_row, p_col);
			Color back = Pick(chain, s => s.m_back), fore = Pick(chain, s => s.m_fore);
			if (back.IsEmpty) back = BackColor;
			if (fore.IsEmpty) fore = ForeColor;
			bool current = p_row == m_row && p_col == m_col;
			bool focused = ContainsFocus;
			bool lit = m_highLight == HighLightEnum.Always || (m_highLight == HighLightEnum.WithFocus && focused);
			if (lit && IsSelected(p_row, p_col)) { back = SystemColors.Highlight; fore = SystemColors.HighlightText; }
			using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, p_rc);

			Rectangle inner = Rectangle.FromLTRB(p_rc.Left + 2, p_rc.Top, p_rc.Right - 2, p_rc.Bottom - 1);
			if (p_col == m_tree.Column && p_row >= m_rows.Fixed)
			{
				Rectangle sym = SymbolRect(p_row);
				if (!sym.IsEmpty)
				{
					g.DrawRectangle(SystemPens.ControlDark, sym);
					g.DrawLine(SystemPens.ControlText, sym.Left + 2, sym.Top + 4, sym.Right - 2, sym.Top + 4);
					if (!m_rows[p_row].Node.Expanded) g.DrawLine(SystemPens.ControlText, sym.Left + 4, sym.Top + 2, sym.Left + 4, sym.Bottom - 2);
				}
				int indent = (IndentLevel(p_row) + 1) * TreeIndent;
				inner.X += indent; inner.Width -= indent;
			}
			TextAlignEnum align = CellAlign(p_row, p_col);
			Image img = m_rows[p_row].GetImage(m_cols[p_col]);
			string text = CellText(p_row, p_col);
			if (img != null)
			{
				int ix = text == "" && align != TextAlignEnum.LeftCenter ? inner.Left + (inner.Width - img.Width) / 2 : inner.Left;
				g.DrawImage(img, ix, p_rc.Top + (p_rc.Height - img.Height) / 2, img.Width, img.Height);
				if (text != "") { inner.X += img.Width + 2; inner.Width -= img.Width + 2; }
			}
			if (text != "" && inner.Width > 0)
			{
				// Text is always drawn on one line with an ellipsis; C1FlexGrid wraps it when the
				// style's WordWrap is set.
				TextFormatFlags f = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
				// Only these four alignments are told apart, and every other value draws
				// left-aligned and vertically centred, while C1FlexGrid honours each TextAlignEnum
				// value.
				switch (align)
				{
					case TextAlignEnum.CenterCenter: f |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter; break;
					case TextAlignEnum.RightCenter: f |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter; break;
					case TextAlignEnum.CenterBottom: f |= TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom; break;
					default: f |= TextFormatFlags.Left | TextFormatFlags.VerticalCenter; break;
				}
				TextRenderer.DrawText(g, text, Font, inner, fore, f);
			}

			CellBorder border = (isFixed ? m_styles.Fixed : m_styles.Normal).Border;
			if (border.Style != BorderStyleEnum.None)
			{
				// The grid-line colour is fixed here rather than taken from the style's border
				// colour, as C1FlexGrid does.
				using (Pen pen = new Pen(isFixed ? SystemColors.ControlDark : Color.FromArgb(212, 212, 212)))
				{
					if (border.Style == BorderStyleEnum.Dotted) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					g.DrawLine(pen, p_rc.Right - 1, p_rc.Top, p_rc.Right - 1, p_rc.Bottom - 1);
					if (border.Direction == BorderDirEnum.Both) g.DrawLine(pen, p_rc.Left, p_rc.Bottom - 1, p_rc.Right - 1, p_rc.Bottom - 1);
				}
			}

			if (!current || isFixed || m_editor != null) return;
			string list = GetCellStyleDisplay(p_row, p_col).ComboList;
			if (list == "...")
			{
				Rectangle br = ButtonRect(p_row, p_col);
				ControlPaint.DrawButton(g, br, ButtonState.Normal);
				TextRenderer.DrawText(g, "...", Font, br, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			else if (list != "" && AllowEditing) ControlPaint.DrawComboButton(g, ButtonRect(p_row, p_col), ButtonState.Normal);
			if (!focused) return;
			Rectangle fr = new Rectangle(p_rc.X, p_rc.Y, p_rc.Width - 2, p_rc.Height - 2);
			switch (m_focusRect)
			{
				case FocusRectEnum.Solid: g.DrawRectangle(SystemPens.ControlText, fr); break;
				case FocusRectEnum.Heavy: using (Pen p = new Pen(SystemColors.ControlText, 2)) g.DrawRectangle(p, fr.X + 1, fr.Y + 1, fr.Width - 1, fr.Height - 1); break;
				case FocusRectEnum.Inset: ControlPaint.DrawBorder3D(g, p_rc, Border3DStyle.SunkenOuter); break;
			}
		}

		private void PaintBorder(Graphics g)
		{
			Rectangle r = ClientRectangle;
			switch (m_border)
			{
				case Util.BaseControls.BorderStyleEnum.FixedSingle: ControlPaint.DrawBorder(g, r, SystemColors.WindowFrame, ButtonBorderStyle.Solid); break;
				case Util.BaseControls.BorderStyleEnum.Flat: ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid); break;
				case Util.BaseControls.BorderStyleEnum.Light3D: ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter); break;
				case Util.BaseControls.BorderStyleEnum.Fixed3D: ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken); break;
				case Util.BaseControls.BorderStyleEnum.Etched: ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched); break;
			}
		}
		#endregion
	}
}
