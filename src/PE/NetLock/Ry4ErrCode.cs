namespace PE.NetLock
{
	/// <summary>
	/// Result codes of the network ROCKEY4 COM object, read from the HRESULT of its COMException
	/// (uint, as in PE.Lock.Ry4ErrCode). The login codes tell a refused network login apart from a
	/// missing or failing key; they follow the codes of PE.Lock.Ry4ErrCode.
	/// </summary>
	internal enum Ry4ErrCode : uint
	{
		// The network login failed
		ERR_NET_LOGIN = 0x80300102,
		// The network login was refused as a repeated login
		ERR_NET_LOGINAGAIN = 0x80300103,
	}
}
