namespace PE.Lock
{
    /// <summary>
    /// Command codes passed to CRockey4.DoCmd as ushort. Each value must match what the device
    /// library expects.
    /// </summary>
    internal enum Ry4Cmd : ushort
    {
        RY_FIND = 1,          // Find rockey4 dongle
        RY_FIND_NEXT = 2,     // Find next rockey4 dongle		
        RY_OPEN = 3,          // Open rockey4 dongle
        RY_CLOSE = 4,         // Close		
        RY_READ = 5,          // Read memory
        RY_WRITE = 6,         // Write memory
        RY_RANDOM = 7,        // Get random number	
        RY_SEED = 8,          // Seed random number
        /// <summary>
        /// Codes 9, 11 and 13 appear only in this enum. The network enum has no equivalent for
        /// them.
        /// </summary>
        RY_WRITE_USERID = 9,     // Write UserID
        RY_READ_USERID = 10,     // Read UserID
        RY_SET_MOUDLE = 11,   // Set calculation module(pre-defined)		
        RY_CHECK_MOUDLE = 12, // Check calculation module(pre-defined)		
        RY_WRITE_ARITHMETIC = 13, //set calculation module(not pre-defined)
        RY_CALCULATE1 = 14,   // Calculate1		
        RY_CALCULATE2 = 15,   // Calculate2
        RY_CALCULATE3 = 16,   // Calculate3
        RY_DECREASE = 17      // Decrease counter
    }
	/// <summary>
	/// 由於返回碼是一個32位整數，因此在C#中使用了uint來界定，
	/// 同時大部分函數的返回碼說明的參數格式都在Result這個詞語中
	/// </summary>
	internal enum Ry4ErrCode: uint
	{
// Define Rockey4 Result Code
		ERR_SUCCESS               = 0x00000000,
		
// No parallel port found
		ERR_NO_PARALLEL_PORT			  = 0x80300001,
		
// No driver or driver was not loaded
		ERR_NO_DRIVER					  = 0x80300002,
		
// No dongle was found
		ERR_NO_ROCKEY					  = 0x80300003,
		
// Open dongle faild, password was wrong
		ERR_INVALID_PASSWORD			  = 0x80300004,
		
// Password or ID was wrong
		ERR_INVALID_PASSWORD_OR_ID		  = 0x80300005,
		
// Set UserID faild
		ERR_SETID                         = 0x80300006,
		
// The memory address is wrong
		ERR_INVALID_ADDR_OR_SIZE		  = 0x80300007,
		
// Wrong dongle command
		ERR_UNKNOWN_COMMAND				  = 0x80300008,

// The ability of seed dongle is not level 3
		ERR_NOTBELEVEL3					  = 0x80300009,

		// 读取锁内存失败
		ERR_READ						  = 0x8030000A,

		// 写入锁内存失败
		ERR_WRITE						  = 0x8030000B,	

		// 获取随机数失败
		ERR_RANDOM						  = 0x8030000C,

		// 种子失败
		ERR_SEED						  = 0x8030000D,

		// 计算失败
		ERR_CALCULATE					  = 0x8030000E,

		// 打开失败
		ERR_NO_OPEN						  = 0x8030000F,

		// 打开的锁个数超过32
		ERR_OPEN_OVERFLOW				  = 0x80300010,

		// 任何锁都没有找到
		ERR_NOMORE						  = 0x80300011,

		// 还没有找到硬件锁
		ERR_NEED_FIND					  = 0x80300012,

		// 递减失败
		ERR_DECREASE					  = 0x80300013,

// Dongle Arithmetic error codes
		// 算法错误
		ERR_AR_BADCOMMAND				  = 0x80300014,

		// 算法错误
		ERR_AR_UNKNOWN_OPCODE			  = 0x80300015,

		// 算法错误
		ERR_AR_WRONGBEGIN				  = 0x80300016,

		// 算法错误
		ERR_AR_WRONG_END				  = 0x80300017,

		// 算法错误
		ERR_AR_VALUEOVERFLOW			  = 0x80300018,

// Unknown error
		ERR_UNKNOWN                       = 0x8030FFFF,
		
//CRockey Result Code
		// 接收到的缓冲为NULL
		ERR_RECEIVE_NULL				  = 0x80300100,

		// 打印机端口被占用
		ERR_PRNPORT_BUSY				  = 0x80300101,

	}

	/// <summary>
	/// 返回锁的類型
	/// </summary>
	internal enum Ry4Type: uint
	{
		/// <summary>
		/// The type the key reports in i after RY_OPEN. The numbering starts at 1.
		/// </summary>
		TYPE_ROCKEY4		= 1,
		TYPE_ROCKEY4Plus	= 2,
		TYPE_ROCKEYUSB		= 3,
		TYPE_ROCKEYUSBPlus	= 4,
		TYPE_ROCKEYNET		= 5,
		TYPE_ROCKEYUSBNET	= 6

	}
}
