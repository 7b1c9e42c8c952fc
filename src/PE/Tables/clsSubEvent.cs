/*
 * Declares delegates for an entered code and for filling text into one column across a
 * start-to-end row range.
 */
using System.Windows.Forms;


namespace PE.Tables
{
    public delegate void EventHandlerEnterCode(string code);
    public delegate void EventHandlerBatchFill(string text, int col, int startRow, int endRow);
}
