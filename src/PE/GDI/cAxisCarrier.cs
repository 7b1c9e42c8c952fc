/*
 * Wraps a C1FlexGrid and a cCells, and AxisKind picks which one supplies cell rectangles and
 * counts: 0 for the grid and anything else for cCells. GetCrossPoint hit-tests on the grid's edges
 * and reads IDs from cCells at those same indexes, so both must order rows and columns alike.
 */
using System;
using System.Drawing;
using C1.Win.C1FlexGrid;
using PE.Stats;
namespace PE.GDI {
	/// <summary>
	///  该类用于封装类Axis，配合类cCells，流程算法都是在cCells类内进行，为加快程序运行效率。
	/// </summary>
	public class cAxisCarrier {
		private C1FlexGrid m_Grid=new C1FlexGrid();
		private cCells m_Cells=new cCells();
		private int m_AxisKind=0;//轴线类型：0-正常用轴线，显示用，非0-输入记录用轴
		private int m_Scale=1;//轴线网格比例，默认为1． 
		/// <summary>
		/// Largest distance, in grid coordinates, between a click and a grid line for the click to
		/// count as on that line.
		/// </summary>
		private int m_minDistanceToCrossPoint=10;//距离轴线交叉点

		/// <summary>
		/// 构造函数
		/// </summary>
		public cAxisCarrier() {}
		public int Scale {
			get{return m_Scale;}
			set{m_Scale=value;}
		}
		public int AxisKind {
			get{return m_AxisKind;}
			set{m_AxisKind=value;}
		}
		public C1FlexGrid Grid {
			get{return m_Grid;}
			set{m_Grid=value;}
		}
		public cCells Cells {
			get{return m_Cells;}
			set{m_Cells=value;}
		}
		/// <summary>
		/// 根据rowID和colID取得其交叉点坐标
		/// 如果rowID和colID是轴线的ID号，那么返回的就是焦点坐标
		/// 如果不是，那么就返回半径为1的单元格中心坐标
		/// </summary>
		public System.Drawing.Point GetPoint(int p_RowID,int p_ColID) {
			// IDs are turned into indexes through Cells, and the X and Y of the resulting
			// rectangle are returned as the point.
			int rid=Cells.GetRowIndexByID(p_RowID);
			int cid=Cells.GetColIndexByID(p_ColID);
			cCellRect r=GetCellRect(rid, cid);
			Point p=new Point(r.X, r.Y); 
			return p;
		}
		/// <summary>
		/// 取得对应单元格矩形
		/// </summary>
		public cCellRect GetCellRect(int p_Row, int p_Col) {
			cCellRect r=null;
			if (AxisKind==0) 
				r=new cCellRect(p_Row, p_Col, p_Row, p_Col, m_Grid);
			else
				r=new cCellRect(p_Row, p_Col, p_Row, p_Col, m_Cells);
			return r; 
		}
		/// <summary>
		/// 取得对应单元格矩形
		/// 这个版本适合于，一个单元格包含多个小格子的情况
		/// </summary>
		public cCellRect GetCellRect(int p_Row, int p_Col, int p_RowSel, int p_ColSel) {
			cCellRect r=null;
			if (AxisKind==0) 
				r=new cCellRect(p_Row, p_Col, p_RowSel, p_ColSel, m_Grid);
			else
				r=new cCellRect(p_Row, p_Col, p_RowSel, p_ColSel, m_Cells);
			return r; 
		}
		/// <summary>
		/// 根据当前鼠标点击处求对应的焦点坐标，如果焦点太远，就返回空值
		/// </summary>
		/// <param name="p_pos">当前鼠标点击处</param>
		public cCrossPoint GetCrossPoint(System.Drawing.Point p_pos) {

			cCrossPoint p=null;
			int rid=0;
			int cid=0;
			// 先求列号
			for (int i=2; i<m_Grid.Cols.Count;i++) {
				Rectangle r= m_Grid.GetCellRect(0,i);
				if (Math.Abs(r.Left-p_pos.X)<=m_minDistanceToCrossPoint) {
					cid=i;
					break;
				}
			}

			// 再求行号
			for (int i=2; i<m_Grid.Rows.Count; i++ ) {
				Rectangle r= m_Grid.GetCellRect(i,0);
				if (Math.Abs(r.Top-p_pos.Y)<=m_minDistanceToCrossPoint) {
					rid=i;
					break;
				}
			}
			// 两个值都不为0，才能构成焦点
			if ((rid > 0) && (cid>0)) {
				p=new cCrossPoint();
				p.RowID=m_Cells.Row(rid).ID;
				p.ColID=m_Cells.Col(cid).ID;
			}
			return p;
		}
		public int Rows {
			get {
				if (AxisKind==0)
					return m_Grid.Rows.Count;
				else
					return m_Cells.RowsCount();
			}
		}
		public int Cols {
			get {
				if (AxisKind==0)
					return m_Grid.Cols.Count;
				else
					return m_Cells.ColsCount();
			}
		}
	}
}
