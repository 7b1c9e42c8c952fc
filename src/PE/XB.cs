using System.Windows.Forms;

namespace PE
{
    //事件委托声明
    public delegate void EventHandlerAfterCale();
}
