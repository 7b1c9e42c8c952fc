// Stands in for the ComponentOne C1FlexGrid control (C1.Win.C1FlexGrid): its rows, columns, styles, ranges,
// enums and event types, written from the project's callers (only the members and enum values they use).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
	/// <summary>The frame drawn around the whole grid.</summary>
	public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Light3D, Flat, Etched }
}

namespace C1.Win.C1FlexGrid
{
	public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter, CenterBottom }
	public enum HighLightEnum { Never, Always, WithFocus }
	public enum FocusRectEnum { None, Heavy, Inset, Solid }
	public enum AllowSortingEnum { None }
	public enum SelectionModeEnum { Cell, ListBox, MultiRange }
	public enum KeyActionEnum { None, MoveAcross }
	[Flags] public enum TreeStyleFlags { Lines = 1, Symbols = 2, Leaf = 4 }
	public enum AllowResizingEnum { None, Both }
	public enum AllowDraggingEnum { None }
	/// <summary>None (the default) merges nothing; FixedOnly merges only fixed cells; Free and Custom merge the
	/// rows and columns whose AllowMerging is set.</summary>
	public enum AllowMergingEnum { None, Free, FixedOnly, Custom }
	public enum SortFlags { Ascending }
	public enum ClearFlags { Content }
	/// <summary>The grid lines of a style: none, solid or dotted.</summary>
	public enum BorderStyleEnum { None, Flat, Dotted }
	/// <summary>Both draws the right and bottom lines of a cell, Vertical only the right one.</summary>
	public enum BorderDirEnum { Both, Vertical }

	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
	public delegate void RangeEventHandler(object sender, RangeEventArgs e);
	public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);
	public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);
	public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);

	public class RowColEventArgs : EventArgs
	{
		public int Row, Col;
		public bool Cancel;
		public RowColEventArgs(int p_row, int p_col) { Row = p_row; Col = p_col; }
	}

	public class ValidateEditEventArgs : RowColEventArgs
	{
		public ValidateEditEventArgs(int p_row, int p_col) : base(p_row, p_col) { }
	}

	public class RangeEventArgs : EventArgs
	{
		public CellRange OldRange, NewRange;
		public bool Cancel;
		public RangeEventArgs(CellRange p_old, CellRange p_new) { OldRange = p_old; NewRange = p_new; }
	}

	public class KeyEditEventArgs : KeyEventArgs
	{
		public int Row, Col;
		public KeyEditEventArgs(int p_row, int p_col, Keys p_keyData) : base(p_keyData) { Row = p_row; Col = p_col; }
	}

	public class KeyPressEditEventArgs : KeyPressEventArgs
	{
		public int Row, Col;
		public KeyPressEditEventArgs(int p_row, int p_col, char p_char) : base(p_char) { Row = p_row; Col = p_col; }
	}

	/// <summary>A block of cells r1..r2 x c1..c2 of one grid.</summary>
	public struct CellRange
	{
		private C1FlexGrid m_grid;
		public int r1;
		internal int c1, r2, c2;

		internal CellRange(C1FlexGrid p_grid, int p_r1, int p_c1, int p_r2, int p_c2)
		{
			m_grid = p_grid;
			r1 = Math.Min(p_r1, p_r2); r2 = Math.Max(p_r1, p_r2);
			c1 = Math.Min(p_c1, p_c2); c2 = Math.Max(p_c1, p_c2);
		}

		/// <summary>The own style of the first cell (null when it has none); setting it gives every cell the style.</summary>
		public CellStyle Style
		{
			get { return m_grid.Rows[r1].GetCellStyle(m_grid.Cols[c1]); }
			set
			{
				for (int r = r1; r <= r2; r++)
					for (int c = c1; c <= c2; c++) m_grid.Rows[r].SetCellStyle(m_grid.Cols[c], value);
				m_grid.Invalidate();
			}
		}
	}

	public class CellBorder
	{
		private readonly CellStyle m_owner;
		private BorderStyleEnum m_style = BorderStyleEnum.Flat;
		private BorderDirEnum m_dir = BorderDirEnum.Both;
		internal CellBorder(CellStyle p_owner) { m_owner = p_owner; }
		public BorderStyleEnum Style { get { return m_style; } set { m_style = value; m_owner.Changed(); } }
		public BorderDirEnum Direction { get { return m_dir; } set { m_dir = value; m_owner.Changed(); } }
	}

	/// <summary>Display settings of cells. Unset values (empty colour, null list, no alignment) fall back to the
	/// next style: cell, row, column, then the grid's Normal or Fixed style.</summary>
	public class CellStyle
	{
		internal C1FlexGrid m_grid;
		internal Color m_back = Color.Empty, m_fore = Color.Empty;
		internal string m_comboList;
		internal Type m_dataType;
		internal TextAlignEnum? m_align;
		private readonly CellBorder m_border;

		internal CellStyle(C1FlexGrid p_grid) { m_grid = p_grid; m_border = new CellBorder(this); }

		internal void Changed() { if (m_grid != null) m_grid.Invalidate(); }

		public Color BackColor { get { return m_back; } set { m_back = value; Changed(); } }
		public Color ForeColor { get { return m_fore; } set { m_fore = value; Changed(); } }
		/// <summary>"a|b|c" a drop-down list, "|a|b" an editable one, "..." a button that raises CellButtonClick.</summary>
		public string ComboList { get { return m_comboList ?? ""; } set { m_comboList = value; Changed(); } }
		public Type DataType { get { return m_dataType; } set { m_dataType = value; } }
		public TextAlignEnum TextAlign { get { return m_align ?? TextAlignEnum.LeftCenter; } set { m_align = value; Changed(); } }
		public CellBorder Border { get { return m_border; } }
	}

	public class CellStyleCollection
	{
		private readonly C1FlexGrid m_grid;
		private readonly Dictionary<string, CellStyle> m_styles = new Dictionary<string, CellStyle>();

		internal CellStyleCollection(C1FlexGrid p_grid)
		{
			m_grid = p_grid;
			Normal.Border.Style = BorderStyleEnum.Flat;
			Fixed.BackColor = SystemColors.Control;
		}

		/// <summary>The style of that name, made when it does not exist yet.</summary>
		public CellStyle Add(string p_name)
		{
			CellStyle s;
			if (!m_styles.TryGetValue(p_name, out s)) m_styles[p_name] = s = new CellStyle(m_grid);
			return s;
		}

		public CellStyle this[string p_name]
		{
			get { CellStyle s; return m_styles.TryGetValue(p_name, out s) ? s : null; }
		}

		public CellStyle Normal { get { return Add("Normal"); } }
		public CellStyle Fixed { get { return Add("Fixed"); } }
	}

	public class Node
	{
		private readonly Row m_row;
		private int m_level;
		private bool m_expanded = true;
		internal Node(Row p_row) { m_row = p_row; }
		public int Level { get { return m_level; } set { m_level = value; m_row.Changed(); } }
		public bool Expanded { get { return m_expanded; } set { m_expanded = value; m_row.Changed(); } }
	}

	public class GridTree
	{
		private readonly C1FlexGrid m_grid;
		private int m_column = -1;
		private TreeStyleFlags m_style = TreeStyleFlags.Symbols;
		internal GridTree(C1FlexGrid p_grid) { m_grid = p_grid; }
		/// <summary>The column that shows the outline (indent and +/- symbols); -1 for none.</summary>
		public int Column { get { return m_column; } set { m_column = value; m_grid.Invalidate(); } }
		public TreeStyleFlags Style { get { return m_style; } set { m_style = value; m_grid.Invalidate(); } }
	}

	/// <summary>One grid row: its cells (by column object, so columns can come and go), height, style and outline node.</summary>
	public class Row
	{
		internal C1FlexGrid m_grid;
		internal int m_height = -1;
		private bool m_isNode, m_allowMerging;
		private Node m_node;
		private CellStyle m_style;
		private readonly Dictionary<Column, object> m_data = new Dictionary<Column, object>();
		private readonly Dictionary<Column, CellStyle> m_cellStyles = new Dictionary<Column, CellStyle>();
		private readonly Dictionary<Column, Image> m_images = new Dictionary<Column, Image>();

		internal Row(C1FlexGrid p_grid) { m_grid = p_grid; m_node = new Node(this); }

		internal void Changed() { m_grid.LayoutChanged(); }

		public object this[int p_col]
		{
			get { object v; return m_data.TryGetValue(m_grid.Cols[p_col], out v) ? v : null; }
			set { m_data[m_grid.Cols[p_col]] = value; m_grid.Invalidate(); }
		}

		/// <summary>The height set, or the rows' default size.</summary>
		public int Height
		{
			get { return m_height >= 0 ? m_height : m_grid.Rows.DefaultHeight; }
			set { m_height = value; Changed(); }
		}

		/// <summary>Distance from the top of the grid's client area with nothing scrolled.</summary>
		public int Top
		{
			get
			{
				int y = m_grid.BorderWidth, i = m_grid.Rows.IndexOf(this);
				for (int r = 0; r < i; r++) y += m_grid.RowHeight(r);
				return y;
			}
		}

		public bool IsNode { get { return m_isNode; } set { m_isNode = value; Changed(); } }
		public Node Node { get { return m_node; } }
		public bool AllowMerging { get { return m_allowMerging; } set { m_allowMerging = value; m_grid.Invalidate(); } }

		/// <summary>The row's own style, made on first use.</summary>
		public CellStyle Style
		{
			get { if (m_style == null) m_style = new CellStyle(m_grid); return m_style; }
			set { m_style = value; m_grid.Invalidate(); }
		}

		internal CellStyle OwnStyle { get { return m_style; } }
		internal object GetData(Column p_col) { object v; return m_data.TryGetValue(p_col, out v) ? v : null; }
		internal void SetData(Column p_col, object p_value) { m_data[p_col] = p_value; }
		internal CellStyle GetCellStyle(Column p_col) { CellStyle s; return m_cellStyles.TryGetValue(p_col, out s) ? s : null; }
		internal void SetCellStyle(Column p_col, CellStyle p_style)
		{
			if (p_style == null) m_cellStyles.Remove(p_col); else m_cellStyles[p_col] = p_style;
		}
		internal Image GetImage(Column p_col) { Image i; return m_images.TryGetValue(p_col, out i) ? i : null; }
		internal void SetImage(Column p_col, Image p_img)
		{
			if (p_img == null) m_images.Remove(p_col); else m_images[p_col] = p_img;
		}
	}

	public class Column
	{
		internal C1FlexGrid m_grid;
		internal int m_width = -1;
		private bool m_visible = true, m_allowMerging;
		internal TextAlignEnum? m_align, m_alignFixed;
		private CellStyle m_style;

		internal Column(C1FlexGrid p_grid) { m_grid = p_grid; }

		/// <summary>The width set, or the columns' default size.</summary>
		public int Width
		{
			get { return m_width >= 0 ? m_width : m_grid.Cols.DefaultWidth; }
			set { m_width = value; m_grid.LayoutChanged(); }
		}

		/// <summary>Distance from the left of the grid's client area with nothing scrolled.</summary>
		public int Left
		{
			get
			{
				int x = m_grid.BorderWidth, i = m_grid.Cols.IndexOf(this);
				for (int c = 0; c < i; c++) x += m_grid.ColWidthRaw(c);
				return x;
			}
		}

		/// <summary>The text of the column in the first row.</summary>
		public string Caption
		{
			get { return m_grid.Rows.Count > 0 ? Convert.ToString(m_grid.Rows[0].GetData(this)) : ""; }
			set { if (m_grid.Rows.Count > 0) m_grid.Rows[0].SetData(this, value); m_grid.Invalidate(); }
		}

		public string Name { get; set; }
		public bool Visible { get { return m_visible; } set { m_visible = value; m_grid.LayoutChanged(); } }
		public bool AllowMerging { get { return m_allowMerging; } set { m_allowMerging = value; m_grid.Invalidate(); } }
		public TextAlignEnum TextAlign { get { return m_align ?? TextAlignEnum.LeftCenter; } set { m_align = value; m_grid.Invalidate(); } }
		public TextAlignEnum TextAlignFixed { get { return m_alignFixed ?? TextAlignEnum.LeftCenter; } set { m_alignFixed = value; m_grid.Invalidate(); } }

		/// <summary>The column's own style, made on first use.</summary>
		public CellStyle Style
		{
			get { if (m_style == null) m_style = new CellStyle(m_grid); return m_style; }
		}

		internal CellStyle OwnStyle { get { return m_style; } }
	}

	public class RowCollection
	{
		private readonly C1FlexGrid m_grid;
		private readonly List<Row> m_list = new List<Row>();
		private int m_fixed, m_minSize, m_defaultSize = -1;

		internal RowCollection(C1FlexGrid p_grid) { m_grid = p_grid; }

		public Row this[int p_index] { get { return m_list[p_index]; } }
		internal int IndexOf(Row p_row) { return m_list.IndexOf(p_row); }
		internal List<Row> List { get { return m_list; } }

		public int Count
		{
			get { return m_list.Count; }
			set
			{
				while (m_list.Count > value) m_list.RemoveAt(m_list.Count - 1);
				while (m_list.Count < value) m_list.Add(new Row(m_grid));
				if (m_fixed > m_list.Count) m_fixed = m_list.Count;
				m_grid.LayoutChanged();
			}
		}

		/// <summary>The number of caption rows at the top; they do not scroll and are not edited.</summary>
		public int Fixed
		{
			get { return m_fixed; }
			set { m_fixed = value; if (Count < value) Count = value; m_grid.LayoutChanged(true); }
		}

		/// <summary>No row is drawn lower than this.</summary>
		public int MinSize { get { return m_minSize; } set { m_minSize = value; m_grid.LayoutChanged(); } }
		public int DefaultSize { set { m_defaultSize = value; m_grid.LayoutChanged(); } }
		internal int DefaultHeight { get { return m_defaultSize >= 0 ? m_defaultSize : m_grid.Font.Height + 4; } }

		public Row Insert(int p_index)
		{
			Row row = new Row(m_grid);
			m_list.Insert(p_index, row);
			m_grid.LayoutChanged();
			return row;
		}

		/// <summary>Adds a row at the bottom.</summary>
		public Row Add() { return Insert(m_list.Count); }

		/// <summary>Inserts an outline node row of that level.</summary>
		public Node InsertNode(int p_index, int p_level)
		{
			Row row = Insert(p_index);
			row.IsNode = true;
			row.Node.Level = p_level;
			return row.Node;
		}

		public void Remove(int p_index) { RemoveRange(p_index, 1); }
		public void Remove(Row p_row) { Remove(m_list.IndexOf(p_row)); }

		public void RemoveRange(int p_index, int p_count)
		{
			m_list.RemoveRange(p_index, p_count);
			if (m_fixed > m_list.Count) m_fixed = m_list.Count;
			m_grid.LayoutChanged();
		}

		/// <summary>Moves a row to another index; the cursor moves with the row when it was on it.</summary>
		public void Move(int p_from, int p_to)
		{
			Row row = m_list[p_from];
			m_list.RemoveAt(p_from);
			m_list.Insert(p_to, row);
			m_grid.RowMoved(p_from, p_to);
			m_grid.LayoutChanged();
		}
	}

	public class ColumnCollection
	{
		private readonly C1FlexGrid m_grid;
		private readonly List<Column> m_list = new List<Column>();
		private int m_fixed, m_minSize, m_defaultSize = 75;

		internal ColumnCollection(C1FlexGrid p_grid) { m_grid = p_grid; }

		public Column this[int p_index] { get { return m_list[p_index]; } }
		internal int IndexOf(Column p_col) { return m_list.IndexOf(p_col); }

		public int Count
		{
			get { return m_list.Count; }
			set
			{
				while (m_list.Count > value) m_list.RemoveAt(m_list.Count - 1);
				while (m_list.Count < value) m_list.Add(new Column(m_grid));
				if (m_fixed > m_list.Count) m_fixed = m_list.Count;
				m_grid.LayoutChanged();
			}
		}

		/// <summary>The number of caption columns at the left; they do not scroll and are not edited.</summary>
		public int Fixed
		{
			get { return m_fixed; }
			set { m_fixed = value; if (Count < value) Count = value; m_grid.LayoutChanged(true); }
		}

		/// <summary>No column is drawn narrower than this (hidden columns excepted).</summary>
		public int MinSize { get { return m_minSize; } set { m_minSize = value; m_grid.LayoutChanged(); } }
		internal int DefaultWidth { get { return m_defaultSize; } set { m_defaultSize = value; } }

		public Column Insert(int p_index)
		{
			Column col = new Column(m_grid);
			m_list.Insert(p_index, col);
			m_grid.LayoutChanged();
			return col;
		}

		public void Remove(int p_index)
		{
			m_list.RemoveAt(p_index);
			if (m_fixed > m_list.Count) m_fixed = m_list.Count;
			m_grid.LayoutChanged();
		}
	}
}
