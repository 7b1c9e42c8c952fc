/*
 * Declares one delegate type that receives a cBaseIU as its only argument.
 */
using PE.GDI.IU;

namespace PE.GDI.CreateIU
{
    public delegate void EventHandlerCreateIU(cBaseIU p_IU);
}
