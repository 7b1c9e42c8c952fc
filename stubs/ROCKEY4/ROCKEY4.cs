// Stands in for the ROCKEY4 COM library (CRockey4, CRockey4Class) of the local dongle that PE.Lock.clsLocalLock
// checks. No dongle is attached to this machine: every command fails the way the dongle library reports it,
// with a COMException whose HRESULT is ERR_NO_ROCKEY, so the check finds no key.
using System.Runtime.InteropServices;

namespace ROCKEY4
{
	public interface CRockey4
	{
		void DoCmd(ushort function, ref ushort handle, ref uint lp1, ref uint lp2, ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, ref object buffer);
	}

	public class CRockey4Class : CRockey4
	{
		/// <summary>The HRESULT the dongle library gives when no dongle is found (ERR_NO_ROCKEY).</summary>
		private const int ERR_NO_ROCKEY = unchecked((int)0x80300003);

		public virtual void DoCmd(ushort function, ref ushort handle, ref uint lp1, ref uint lp2, ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, ref object buffer)
		{
			throw new COMException("No ROCKEY4 dongle was found.", ERR_NO_ROCKEY);
		}
	}
}
