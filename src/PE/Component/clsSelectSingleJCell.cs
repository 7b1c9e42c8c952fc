/*
 * Builds a panel that holds a tree at the top, a splitter under it and an icon cell that fills the
 * rest. Picking a tree node fills the icon cell with icons made from leaf node texts.
 * Double-clicking an icon is passed on through this class's own DoubleClickIco event. Callers
 * place the Cell control in a form and size it with the write-only Width and Height setters.
 */
using System.Collections;
using System.Windows.Forms;
using PE.Ico;

namespace PE.Component
{
	/// <summary>
	/// 用于选择单筋的控件
	/// </summary>
	public class clsSelectSingleJCell
	{
		/// <summary>
		/// Outer container returned by Cell; the Width and Height setters act on it.
		/// </summary>
		private Panel m_pnl_main;
		private clsSelectIcoCell m_cell;
        private clsTree m_tree;
		public int Width
		{
			set
			{
				m_pnl_main.Width = value;
			}
		}
		public int Height
		{
			set
			{
				m_pnl_main.Height = value;
			}
		}

		public Control Cell
		{
			get
			{
				return m_pnl_main;
			}
		}

        public clsSelectSingleJCell()
		{
            m_pnl_main = new Panel();

            m_cell = new clsSelectIcoCell();
            // The cell paints before any node is picked; a zero size throws in its bitmap.
            m_cell.Height = 60;
            m_cell.Width = 100;
            m_cell.DoubleClickIco += new EventHandlerDoubleClickIco(this.OnDoubleClickIco);
            m_cell.Cell.Dock = DockStyle.Fill;

            m_tree = new clsTree();
            m_tree.Width = 200;
            m_tree.Height = 150;
            m_tree.LabelEdit = false;
            m_tree.HideSelection = false;
            m_tree.AfterSelect += new TreeViewEventHandler(OnTreeSelect);           
            m_tree.Dock = DockStyle.Top;

            System.Windows.Forms.Splitter splitter = new System.Windows.Forms.Splitter();                                    
            splitter.Dock = DockStyle.Top;                                 

			// Docking is laid out from the end of the collection backwards, so the tree docks top
			// first, the splitter goes right below it, and the Fill cell, listed first, takes what
			// is left.
			m_pnl_main.Controls.AddRange( new Control[] { m_cell.Cell , splitter , m_tree.Cell } );		
		}

        private void OnTreeSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // A "Leaf" node shows one icon built from its own text; a "Dir" node shows its direct
            // children tagged "Leaf", not deeper levels; any other or missing tag leaves the cell
            // unchanged.
            if (e.Node.Tag!=null && e.Node.Tag.ToString() == "Leaf")
            {
                string txt = e.Node.Text;
                clsIco ico = new clsIco(txt);
                ArrayList list = new ArrayList();
                list.Add(ico);
                m_cell.Height = 60;
                m_cell.Width = 100;
                m_cell.IcoList = list;
                m_cell.Refresh();
            }
            else if (e.Node.Tag!=null && e.Node.Tag.ToString() == "Dir")
            {
                m_cell.Height = 60;
                m_cell.Width = 100;
                ArrayList list = new ArrayList();
                foreach (System.Windows.Forms.TreeNode node in e.Node.Nodes)
                {
                    // Child folders are skipped, so a folder with only subfolders gives an empty
                    // icon list.
                    if (node.Tag.ToString() == "Leaf")
                    {
                        string txt = node.Text;
                        clsIco ico = new clsIco(txt);
                        list.Add(ico);
                    }                    
                }
                m_cell.IcoList = list;
                m_cell.Refresh();
            }
        }
     

        public event EventHandlerDoubleClickIco DoubleClickIco;
        /// <summary>
        /// Passes the icon's string on unchanged; with no subscriber the double-click is ignored.
        /// </summary>
        public void OnDoubleClickIco(string sender)
        {
            if (DoubleClickIco != null)
            {
                DoubleClickIco(sender);
            }
        }
	}
}
