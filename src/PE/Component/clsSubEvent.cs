/*
 * Declares two delegate types: one passes an icon string, the other a parameter name and its
 * value.
 */
using PE.GDI;
using System.Windows.Forms;

namespace PE.Component
{
    public delegate void EventHandlerDoubleClickIco(string icoString);
    public delegate void EventHandlerParaVarChanged(string name, string paraValue);
}
