// Stands in for the NetROCKEY4 COM library (CNetRockey4Class) of the network dongle that PE.NetLock.clsNetLock
// checks. No dongle server is reachable here: every command fails the way the dongle library reports it, with
// a COMException whose HRESULT is ERR_NO_ROCKEY, so the check finds no key.
using System.Runtime.InteropServices;

namespace NetROCKEY4
{
	public class CNetRockey4Class
	{
		/// <summary>The HRESULT the dongle library gives when no dongle is found (ERR_NO_ROCKEY).</summary>
		private const int ERR_NO_ROCKEY = unchecked((int)0x80300003);

		public virtual void DoCmd(ushort function, ref ushort handle, ref uint lp1, ref uint lp2, ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, ref object buffer)
		{
			throw new COMException("No network ROCKEY4 dongle was found.", ERR_NO_ROCKEY);
		}
	}
}
