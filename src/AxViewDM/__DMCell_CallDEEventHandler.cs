/*
 * Declares the handler signature for the control's CallDE event.
 */
namespace AxViewDM
{
	public delegate void __DMCell_CallDEEventHandler(object sender,__DMCell_CallDEEvent e);
}
