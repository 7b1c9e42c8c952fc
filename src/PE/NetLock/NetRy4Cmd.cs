namespace PE.NetLock
{
    /// <summary>
    /// Command codes for the network COM object. Their values match the local Ry4Cmd codes, because
    /// both are cast to ushort before DoCmd.
    /// </summary>
    internal enum NetRy4Cmd : ushort
    {
        RY_FIND = 1,          // Find rockey4 dongle
        RY_FIND_NEXT = 2,     // Find next rockey4 dongle		
        RY_OPEN = 3,          // Open rockey4 dongle
        RY_CLOSE = 4,         // Close		
        RY_READ = 5,          // Read memory
        RY_WRITE = 6,         // Write memory
        RY_RANDOM = 7,        // Get random number	
        RY_SEED = 8,          // Seed random number
        RY_READ_USERID = 10,     // Read UserID
        /// <summary>
        /// Same code as RY_CHECK_MOUDLE in the local enum.
        /// </summary>
        RY_CHECK_MODULE = 12,  //合法性检测
        RY_CALCULATE1 = 14,   // Calculate1		
        RY_CALCULATE2 = 15,   // Calculate2
        RY_CALCULATE3 = 16,   // Calculate3
        RY_DECREASE = 17      // Decrease counter
    }
	
}
