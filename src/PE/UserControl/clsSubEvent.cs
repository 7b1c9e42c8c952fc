/*
 * Declares delegates for drawing onto a Graphics surface and for row and column changes, each
 * change passing the current cell and the selection cell.
 */
using System.Drawing;

namespace PE.UserControl
{
    public delegate void EventHandlerDraw(Graphics p_Graphics);//定义Draw代理

    public delegate void EventHandlerRowColChange(int p_Row, int p_Col, int p_RowSel, int p_ColSel);
    public delegate void EventHandlerSelChange(int p_Row, int p_Col, int p_RowSel, int p_ColSel);
}
