/*
 * Declares the flag, mode and error codes of the native library elitee.dll as public static
 * fields. It mirrors its device-context and version structs and imports its entry points through
 * P/Invoke. Two public methods use them. Each builds a fresh ELE_DEVICE_CONTEXT, sets ulSize from
 * Marshal.SizeOf, then opens the first device that matches a fixed 8-byte descriptor. OpenLock
 * reports only whether that open worked. IsRight runs the module named "MisavanZJ" with a fixed
 * 20-byte input on the first device and then on each next device. It returns true as soon as one
 * output, read as characters, has "J" after its first position.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PE.Lock
{
    /// <summary>
    /// The code fields are static uint fields, not const, so any code can change them. The public
    /// methods read ELE_SHARE_MODE afresh on each call.
    /// </summary>
    public class clsLock_SS
    {

        # region
        /// 独占模式
        public static uint ELE_EXCLUSIVE_MODE                    = 0x00000000;
                                                                         
        /// 共享模式
        public static uint ELE_SHARE_MODE                        = 0x00000001;
                                                                         
        /// USB 模式                                              
        public static uint ELE_COMM_USB_MODE                     = 0x00000000;
                                                                         
        /// HID 模式
        public static uint ELE_COMM_HID_MODE                     = 0x000000AA;
                                                                         
        /// V0.2.0.1
        public static uint ELE_V0201                             = 0x00000201;
                                                                         
        /// 本地设备                                          
        public static uint ELE_LOCAL_DEVICE                      = 0x00000000;
                                                                         
        /// 网络设备                                         
        public static uint ELE_NET_DEVICE                        = 0x00000001;
                                                                         
        /// 普通模式                                         
        public static uint ELE_NORMAL_DEVICE                     = 0x00000000;
                                                                         
        /// RTL 模式                                          
        public static uint ELE_RTL_DEVICE                        = 0x00000002;
                                                                   
        /// 用户模式                                         
        public static uint ELE_USER_DEVICE                       = 0x00000000;
                                                                         
        /// 维护模式                                          
        public static uint ELE_MASTER_DEVICE                     = 0x00000080;
                                                                   
        /// 获取设备序列号                                          
        public static uint ELE_GET_DEVICE_SERIAL                 = 0x00000001;
                                                                         
        /// 获取厂商描述                                             
        public static uint ELE_GET_VENDOR_DESC                   = 0x00000002;
                                                                         
        /// 获取当前设备时间                                      
        public static uint ELE_GET_CURRENT_TIME                  = 0x00000004;
                                                                         
        /// 获取设备硬件版本                                              
        public static uint ELE_GET_DEVICE_VERSION                = 0x00000007;
                                                                         
        /// 获取设备类型                                          
        public static uint ELE_GET_DEVICE_TYPE                   = 0x00000008;
                                                                         
        /// 获取生产时间                                          
        public static uint ELE_GET_MANUFACTURE_TIME              = 0x00000009;
                                                                         
        /// 获取修改时间                                             
        public static uint ELE_GET_MODIFY_TIME                   = 0x0000000A;
                                                                         
        /// 获取设备通信模式                                       
        public static uint ELE_GET_COMM_MODE                     = 0x0000000B;
                                                                         
        /// 获取开发人员编号                                        
        public static uint ELE_GET_DEVELOPER_NUMBER              = 0x00000012;
                                                                         
        /// 获取设备中的固件模块数                                  
        public static uint ELE_GET_MODULE_COUNT                  = 0x00000013;
                                                                         
        /// 获取当前固件模块大小                                    
        public static uint ELE_GET_MODULE_SIZE                   = 0x00000014;
                                                                          
        /// 重新设备                                          
        public static uint ELE_RESET_DEVICE                      = 0x00000000;
                                                                         
        /// 设置上拉                                         
        public static uint ELE_SET_LCD_UP                        = 0x00000001;
                                                                         
        /// 设置下拉                                         
        public static uint ELE_SET_LCD_DOWN                      = 0x00000002;
                                                                         
        /// 设置闪烁                                         
        public static uint ELE_SET_LCD_FLASH                     = 0x00000003;
                                                                         
        /// 设置通信模式                                          
        public static uint ELE_SET_COMM_MODE                     = 0x00000005;
                                                                         
        /// 设置厂商签名                                         
        public static uint ELE_SET_VENDOR_DESC                   = 0x00000006;
                                                                          
        /// 操作成功                                            
        public static uint ELE_SUCCESS                           = 0x00000000;
                                                                         
        /// 无效参数                                            
        public static uint ELE_INVALID_PARAMETER                 = 0x00000001;
                                                                         
        /// 缓冲申请失败                                        
        public static uint ELE_INSUFFICIENT_BUFFER               = 0x00000002;
                                                                         
        /// 堆内存不够                                              
        public static uint ELE_NOT_ENOUGH_MEMORY                 = 0x00000003;
                                                                         
        /// 无效设备句柄                                        
        public static uint ELE_INVALID_DEVICE_HANDLE             = 0x00000004;
                                                                         
        /// 通讯错误                                            
        public static uint ELE_COMM_ERROR                        = 0x00000005;
                                                                         
        /// 无效的设备共享模式                                     
        public static uint ELE_INVALID_SHARE_MODE                = 0x00000006;
                                                                         
        /// 操作系统不支持                                   
        public static uint ELE_UNSUPPORTED_OS                    = 0x00000007;
                                                                         
        /// 设备枚举失败                                           
        public static uint ELE_ENUMERATE_DEVICE_FAILED           = 0x00000008;
                                                                         
        /// 没有多余设备                                      
        public static uint ELE_NO_MORE_DEVICE                    = 0x00000009;
                                                                         
        /// 该设备是标准设备                                       
        public static uint ELE_NOT_RTL_DEVICE                    = 0x00000024;
                                                                         
        /// 该设备是注册设备                                       
        public static uint ELE_NOT_MASTER_DEVICE                 = 0x00000025;
                                                                         
        /// 固件模块未找到                                     
        public static uint ELE_MODULE_NOT_FOUND                  = 0x00000027;
                                                                         
        /// 固件模块超过最大值                                       
        public static uint ELE_MODULE_SIZE_BEYOND                = 0x00000028;
                                                                         
        /// 不合法的固件模块包                                 
        public static uint ELE_INVALID_PACKAGE                   = 0x0000002C;
                                                                         
        /// 结构大小不对                                             
        public static uint ELE_INVALID_STRUCTURE_SIZE            = 0x00000066;
                                                                         
        /// 关闭设备失败                                      
        public static uint ELE_CLOSE_DEVICE_FAILED               = 0x00000067;
                                                                         
        /// 校验签名错误                                           
        public static uint ELE_VERIFY_SIGNATURE_ERROR            = 0x00000068;
                                                                         
        /// 写Flash出错                                             
        public static uint ELE_WRITE_FLASH_ERROR                 = 0x00008001;
                                                                         
        /// 不支持的函数功能                                         
        public static uint ELE_UNSUPPORTED_FUNCTION              = 0x00008002;
                                                                         
        /// 设备RTC时钟错误                                    
        public static uint ELE_RTC_ERROR                         = 0x00008003;
                                                                         
        /// 设备RTC掉电                                              
        public static uint ELE_RTC_POWER_OFF                     = 0x00008004;
                                                                         
        /// 无效的指令码（ INS ）                              
        public static uint ELE_WRONG_COMMAND_INS                 = 0x00008101;
                                                                         
        /// 无效的类码（ CLA ）                                    
        public static uint ELE_WRONG_COMMAND_CLA                 = 0x00008102;
                                                                         
        /// 无效的Lc域值                                     
        public static uint ELE_WRONG_COMMAND_LC                  = 0x00008301;
                                                                         
        /// DATA域出错                                          
        public static uint ELE_WRONG_COMMAND_DATA                = 0x00008302;
                                                                         
        /// 无效的Le域值                                     
        public static uint ELE_WRONG_COMMAND_LE                  = 0x00008303;
                                                                         
        /// P1,P2域错误                                        
        public static uint ELE_WRONG_COMMAND_PP                  = 0x00008306;
                                                                         
        /// 无效偏移                                            
        public static uint ELE_INVALID_OFFSET                    = 0x00008307;
                                                                         
        /// 无效的固件模块                                          
        public static uint ELE_INVALID_MODULE                    = 0x00008501;
                                                                         
        /// 机器码不匹配                                     
        public static uint ELE_MACHINE_CODE_MISMATCH             = 0x00008502;
                                                                         
        /// 无效的头域大小                                 
        public static uint ELE_INVALID_HEAD_SIZE                 = 0x00008503;
                                                                         
        /// 节的数目非法                                             
        public static uint ELE_INVALID_SECTION_NUMBER            = 0x00008504;
                                                                         
        /// 没有找到节                                             
        public static uint ELE_SECTION_NOT_FOUND                 = 0x00008505;
                                                                         
        /// 无效的节偏移                                        
        public static uint ELE_INVALID_SECTION_OFFSET            = 0x00008506;
                                                                         
        /// 无效的节大小                                        
        public static uint ELE_INVALID_SECTION_SIZE              = 0x00008507;
                                                                         
        /// 节类型不匹配                                        
        public static uint ELE_SECTION_TYPE_MISMATCH             = 0x00008508;
                                                                         
        /// 匿名操作                                        
        public static uint ELE_ANONYMOUS_USER                    = 0x00008800;
                                                                         
        /// 设备状态模式不匹配                                       
        public static uint ELE_DEVICE_STATE_MISMATCH             = 0x00008801;
                                                                         
        /// 安全状态模式不匹配                                    
        public static uint ELE_SECURITY_STATE_MISMATCH           = 0x00008802;
                                                                         
        /// 设备已经锁死                                           
        public static uint ELE_DEVICE_PIN_BLOCK                  = 0x00008803;
                                                                         
        /// 安全操作消息错误                                      
        public static uint ELE_SECURITY_MESSAGE_ERROR            = 0x00008808;
                                                                         
        /// 设备PIN错误                                        
        public static uint ELE_DEVICE_PIN_ERROR                  = 0x000088C0;
                                                                         
        /// 对象未找到                                     
        public static uint ELE_OBJECT_NOT_FOUND                  = 0x00008901;
                                                                         
        /// 当前模块不存在                                       
        public static uint ELE_NO_CURRENT_MODULE                 = 0x00008902;
                                                                         
        /// 对象名重复                                       
        public static uint ELE_OBJECT_NAME_ALREADY_EXIST         = 0x00008903;
                                                                         
        /// 超过对象最大值                                    
        public static uint ELE_BEYOND_OBJECT_SIZE                = 0x00008905;
                                                                         
        /// 设备对象句柄无效                                      
        public static uint ELE_INVALID_OBJECT_HANDLE             = 0x00008906;
                                                                         
        /// 设备未在白名单中                                       
        public static uint ELE_DEVICE_NOT_IN_WHITE_LIST          = 0x00008A01;
                                                                         
        /// 加密块出错                                          
        public static uint ELE_BLOCK_CIPHER_ERROR                = 0x00008A02;
                                                                         
        /// 设备块签名出错                                            
        public static uint ELE_BLOCK_SIGNATURE_ERROR             = 0x00008A03;
                                                                         
        /// 文件错误 - 文件写入后读出的文件和原文件不匹配      
        public static uint ELE_BLOCK_MISMATCH                    = 0x00008A04;
                                                                         
        /// 未知错误                                        
        public static uint ELE_ERROR_UNKNOWN                     = 0x00008FFF;
                                                                         
        /// 没有可用的EEPROM                                         
        public static uint ELE_ELC_ERROR_SES_EEPROM              = 0x00009001;
                                                                         
        /// 不支持的功能                                   
        public static uint ELE_ELC_ERROR_SES_UNSUPPORT           = 0x00009002;
                                                                         
        /// 没有可用的RTC                                        
        public static uint ELE_ELC_ERROR_SES_RTC                 = 0x00009003;
                                                                         
        /// RTC掉电                                              
        public static uint ELE_ELC_ERROR_SES_RTC_POWER           = 0x00009004;
                                                                         
        /// 空间不足                                    
        public static uint ELE_ELC_ERROR_SES_MEMORY              = 0x00009201;
                                                                         
        /// 参数错误                                       
        public static uint ELE_ELC_ERROR_SES_PARAM               = 0x00009204;
                                                                         
        /// 对象问题                                          
        public static uint ELE_ELC_ERROR_SES_OBJECT              = 0x00009901;
                                                                         
        /// 代码超出905结果设备的范围                               
        public static uint ELE_VM_W_CODE_RANGE                   = 0x0000A001;
                                                                         
        /// 使用了905结果设备中保留的指令                           
        public static uint ELE_VM_W_INST_RSV                     = 0x0000A002;
                                                                         
        /// 栈操作超过了idata范围                                   
        public static uint ELE_VM_W_IDATA_RANGE                  = 0x0000A003;
                                                                         
        /// 位操作超过了bit范围                                     
        public static uint ELE_VM_W_BIT_RANGE                    = 0x0000A004;
                                                                         
        /// 特殊寄存器操作超过了范围                                   
        public static uint ELE_VM_W_SFR_RANGE                    = 0x0000A005;
                                                                         
        /// xram操作超过了范围                                    
        public static uint ELE_VM_W_XRAM_RANGE                   = 0x0000A006;

        #endregion

		//-----------------
		//这里定义结构体
		//-----------------

		/// <summary>
		/// Summary description for ELE_DEVICE_CONTEXT.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
		public struct ELE_DEVICE_CONTEXT
		{
			//要求用它来计算数据结构的大小
			public uint           ulSize;       
			//用于检测结构是否合法
			public uint           ulFinger;     
			//用来校验关联的结构                                                       
			public uint           ulMask;              
			// 将要打开的设备序列号，为空则打开第一个E语言设备
			[MarshalAs(UnmanagedType.ByValArray,SizeConst=8)]
			public byte[]           ucDevNumber;         
			// 将要打开的厂商描述，为空则打开第一个E语言设备
			[MarshalAs(UnmanagedType.ByValArray,SizeConst=8)]
            public byte[]           ucDesp;
			// 设备的序列号
			[MarshalAs(UnmanagedType.ByValArray,SizeConst=8)]
			public byte[]           ucSerialNumber;       
			// 打开设备的共享模式，ELE_SHARE_MODE 或 ELE_EXCLUSIVE_MODE
			public uint           ulShareMode;         
			// 在系统中各个 E 语言设备对应的编号，实际由 API 库维护 
			public uint           ulIndex;             
			// 驱动程序通信模式，ELE_COMM_USB_MODE 或 ELE_COMM_HID_MODE
			public uint           ulDriverMode;        
			// 设备文件句柄，实际由 API 库维护
			public int           hDevice;             
			// 进程内互斥对象句柄，实际由 API 库维护                                             
			public int           hMutex;              
		}

		/// <summary>
		/// Summary description for ELE_LIBVERSIONINFO.
		/// </summary>
		
		//定义版本信息结构
		public struct ELE_LIBVERSIONINFO
		{
            /// <summary>
            /// No StructLayout attribute is given, and C# structs default to sequential layout. The
            /// four uints therefore come before the description array, in declaration order, when
            /// the struct is marshalled.
            /// </summary>
            public uint ulVersionInfoSize;
			public uint ulMajorVersion;
			public uint ulMinorVersion;
			public uint ulClientID;
            /// <summary>
            /// With ByValArray and SizeConst 128, acDesp is marshalled as a 128-element block
            /// inside the struct rather than as a pointer. The native side always sees the struct
            /// at that fixed size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public sbyte[] acDesp;
        }

        /// <summary>
        /// Each managed byte[] argument is passed as a pointer to its first element, so the native
        /// side writes straight into pPkgBuffer. The package length comes back through
        /// pulActualPkgLen by ref. The context has array fields, so ref marshals it as a copy in
        /// and a copy out rather than by pinning.
        /// </summary>
        [DllImport("elitee.dll")]
		//签名模块
		private static extern bool EleSign
			(
			ref ELE_DEVICE_CONTEXT EleDeviceContext,		//device上下文
			byte[]  pucSerial,								//发送包的程序用户序列号
			byte[] pcModuleName,							//要签名的模块名
			byte[] pucModuleContent,						//带签名的模块内容
			uint ulModuleSize,							//带签名模块大小
			byte[] pPkgBuffer,								//签名包存放的缓冲区
			uint ulPkgBufferLen,							//缓冲区的长度
			ref uint pulActualPkgLen						//实际签名包返回的长度
			);
		
        /// <summary>
        /// The package reaches native code as a bare pointer, so its length has to travel
        /// separately in ulPkgLen.
        /// </summary>
        [DllImport("elitee.dll")]
		//更新模块
		private static extern bool EleUpdate
			(
			ref ELE_DEVICE_CONTEXT EleDeviceContext,		//device上下文
			byte[] pucPkgContent,							//签名包的内容
			uint ulPkgLen									//签名包的长度
			);
		
        /// <summary>
        /// The old and new PIN go across as pointers with no lengths. How many bytes of each are
        /// read is up to the native side.
        /// </summary>
        [DllImport("elitee.dll")]
		//改变PIN码
		private static extern bool EleChangePin
			(
			ref ELE_DEVICE_CONTEXT EleDeviceContext,			//device上下文
            byte[] pucOldPin,								//原PIN码
			byte[] pucNewPin									//新PIN码
			);
		
        /// <summary>
        /// The module name here is a byte[], not a string, so no terminator is added during
        /// marshalling and the caller's array is passed as it is. The buffer capacity goes in
        /// ulModuleBufferLen, and the real module size comes back by ref.
        /// </summary>
        [DllImport("elitee.dll")]
		//读取指定名称的模块
		private static extern bool EleReadModule
			(
			ref ELE_DEVICE_CONTEXT EleDeviceContext,		//device上下文
			byte[] pcModuleName,							//读取的模块名
			byte[] pucModuleBuffer,							//读取的模块内容存放的缓冲
			uint ulModuleBufferLen,						//读取缓冲的大小
			ref uint pulActuralModuleLen					//实际读取出来的模块真实大小
			);
		
        /// <summary>
        /// Both names are raw byte arrays, marshalled like the name in EleReadModule.
        /// </summary>
        [DllImport("elitee.dll")]
		//改变模块的名字
		private static extern bool EleChangeModuleName
			(
			ref ELE_DEVICE_CONTEXT EleDeviceContext,		//device上下文
			byte[] pcOldModuleName,							//原模块名
			byte[] pcNewModuleName							//新模块名
			);

        /// <summary>
        /// Starts a module listing. pulIndex comes back by ref and, together with the same context,
        /// is what EleNextModuleName receives by ref to go on from that position.
        /// </summary>
        [DllImport("elitee.dll")]
        //枚举设备中的第一个模块
        private static extern bool EleGetFirstModuleName
            (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,		//device上下文
            byte[] pcModuleNameBuffer,						//获取的模块名
            uint ulModuleNameBufferLen,					//缓冲区堆空间大小
            ref uint pulModuleNameLen,						//模块名长度
            ref uint pulIndex								//模块搜索时候的位置索引
            );

        /// <summary>
        /// Continues from the index that EleGetFirstModuleName or the previous call returned. Its
        /// buffer, capacity and returned length work as in the first call.
        /// </summary>
        [DllImport("elitee.dll")]
        //枚举设备中的下一个模块
        private static extern bool EleNextModuleName
            (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,		//device上下文	
            byte[] pcModuleNameBuffer,						//缓冲区
            uint ulModuleNameBufferLen,					//缓冲区大小
            ref uint pulModuleNameLen,						//模块名
            ref uint pulIndex								//模块搜索时候的位置索引
            );

        /// <summary>
        /// Fills the context passed by ref. Each of the three byte[] filters may be null, which
        /// marshals to a null pointer. Both public methods call this with only the descriptor
        /// given.
        /// </summary>
        [DllImport("elitee.dll")]
        //获取指定的设备
        private static extern bool EleOpenFirstDevice
        (
        byte[] DeviceNumber,
        byte[] Desc,
        byte[] SerialNumber,
        uint ShareMode,
        ref ELE_DEVICE_CONTEXT EleDeviceContext
        );

        /// <summary>
        /// The PIN is passed as a bare pointer with no length, against a context that an open call
        /// has already filled.
        /// </summary>
        [DllImport("elitee.dll")]
        private static extern bool EleVerifyPin
        (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,
            byte[] Pin
        );

        /// <summary>
        /// ModuleName is a string, and with DllImport's default CharSet.Ansi it is marshalled as a
        /// null-terminated ANSI string. The other name parameters are raw byte arrays instead. The
        /// bytes actually written come back in ActualWrittenLen.
        /// </summary>
        [DllImport("elitee.dll")]
        private static extern bool EleWriteModule
        (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,
            string ModuleName,
            byte[] ModuleContent,
            uint ModuleContentLen,
            ref uint ActualWrittenLen
        );

        /// <summary>
        /// Sends InputLen bytes to the named module and lets it write up to OutputLen bytes into
        /// Output. The returned count comes back by ref. IsRight passes 20 for both lengths and
        /// reuses one 20-byte output array.
        /// </summary>
        [DllImport("elitee.dll")]
        private static extern bool EleExecute
        (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,
            string ModuleName,
            byte[] Input,
            uint InputLen,
            byte[] Output,
            uint OutputLen,
            ref uint ActualOutputLen
        );

        /// <summary>
        /// Takes the context by ref so the native side can update the handle fields it maintains.
        /// </summary>
        [DllImport("elitee.dll")]
        private static extern bool EleClose
            ( 
            ref ELE_DEVICE_CONTEXT EleDeviceContext	//待关闭设备上下文
        );

        /// <summary>
        /// Returns a uint, the same type as the ELE_ code fields above. None of these imports sets
        /// SetLastError, so Marshal.GetLastWin32Error would not capture their failures.
        /// </summary>
        [DllImport("elitee.dll")]
        private static extern uint EleGetLastError();

        /// <summary>
        /// Moves the same context by ref to the next device. IsRight calls it in a loop until it
        /// returns false.
        /// </summary>
        [DllImport("elitee.dll")]
        private static extern bool EleOpenNextDevice
        (
        ref ELE_DEVICE_CONTEXT EleDeviceContext
        );

        /// <summary>
        /// The output buffer is a single int passed by ref, so the native side gets a pointer to
        /// that one int. ulBufferLen goes in by value, and the written length comes back through
        /// pulActualLen.
        /// </summary>
        [DllImport("elitee.dll")]
        //获取指定的设备
        private static extern bool EleGetDeviceInfo
        (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,
            uint ulFlag, ref int pBuffer, uint ulBufferLen,
            ref uint pulActualLen
        );
        /// <summary>
        /// The input is one int passed by ref, with its length given in ulBufferLen. Nothing comes
        /// back apart from the bool.
        /// </summary>
        [DllImport("elitee.dll")]
        //设设备相关信息
        private static extern bool EleSetDevieInfo
        (
        ref ELE_DEVICE_CONTEXT EleDeviceContext,
        uint ulFlag, ref int pBuffer, uint ulBufferLen
        );

        /// <summary>
        /// Passes a control code with an input buffer, an output buffer and their lengths. The
        /// actual output length comes back by ref.
        /// </summary>
        [DllImport("elitee.dll")]
        //控制需要使用到的设备
        private static extern bool EleControl
        (
            ref ELE_DEVICE_CONTEXT EleDeviceContext,
            uint ulCtrlCode, byte[] pucInput,
            uint ulInputLen, byte[] pucOutput, uint ulOutputLen,
            ref uint pulActualLen
        );

        /// <summary>
        /// Fills the version struct in place through ref.
        /// </summary>
        [DllImport("elitee.dll")]
        //获取版本信息
        private static extern bool EleGetVersion
        (
        ref ELE_LIBVERSIONINFO pEleLibVersionInfo
        );

        /// <summary>
        /// Has no state to set up, since each public method creates and fills its own context.
        /// </summary>
        public clsLock_SS() 
		{
		}

        /// <summary>
        /// 获取存储的ID序列号
        /// </summary>
        public bool OpenLock()
        {
            // Returns true only if EleOpenFirstDevice reports success. The filled context is local
            // and is not handed back to the caller.
            bool flag = false;
            ELE_DEVICE_CONTEXT eleDeviceContext = new ELE_DEVICE_CONTEXT();
            
            //库调用之前必须设置结构体大小
            eleDeviceContext.ulSize = (uint)Marshal.SizeOf(typeof(ELE_DEVICE_CONTEXT));

            //获取第一个设备
            byte[] jbyte = new byte[] { 0x4C, 0x41, 0x4E, 0x42, 0x4F, 0x5A, 0x4A, 0x31 };
            // The device number and serial are null, so the 8-byte descriptor is the only filter.
            // The device is opened in the mode held in ELE_SHARE_MODE.
            flag = EleOpenFirstDevice(null,jbyte,null,ELE_SHARE_MODE,ref eleDeviceContext);

            return flag;
        }

        /// <summary>
        /// 验证是控制台硬件发出的指令
        /// </summary>
        public bool IsRight()
        { 
            // flag carries each step's success. A false open skips straight to the next-device
            // loop.
            bool flag = false;
            // i receives the module's actual output length by ref. Its starting value is
            // overwritten by EleExecute.
            uint i = 20;
            // One 20-byte output buffer serves every device checked. j passes its capacity to the
            // module.
            byte[] json = new byte[20];
            uint j = 20;
            // Sets up the same context as OpenLock, with ulSize set before any library call.
            ELE_DEVICE_CONTEXT eleDeviceContext = new ELE_DEVICE_CONTEXT();

            //库调用之前必须设置结构体大小
            eleDeviceContext.ulSize = (uint)Marshal.SizeOf(typeof(ELE_DEVICE_CONTEXT));

            //获取第一个设备
            byte[] jbyte = new byte[] { 0x4C, 0x41, 0x4E, 0x42, 0x4F, 0x5A, 0x4A, 0x31 };
            flag = EleOpenFirstDevice(null,jbyte,null,ELE_SHARE_MODE,ref eleDeviceContext);
            byte[] inData;
            if (flag)
            {
                // The module gets 20 bytes of one repeated value, the same input for every device.
                inData = new byte[]{0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31};
                //调用执行模块
                flag = EleExecute(ref eleDeviceContext, "MisavanZJ", inData, (uint)inData.Length,
                                                         json, j, ref i);
            }
            // Reached with flag false when either the open or the execute failed. In that case the
            // first device adds nothing and the loop below takes over.
            if (flag)
            {
                string strID = "";
                // Each byte is cast directly to a char, so the string is always 20 characters long
                // and zero bytes become '\0' characters.
                for (int k = 0; k < json.Length; k++)
                {
                    strID += (char)json[k];
                }
                // IndexOf returns the first position of "J", and > 0 excludes position 0. Example:
                // output "xJ…" gives 1 and is accepted, while "J…" gives 0 and is not, even if a
                // later J follows.
                if (strID.IndexOf("J") > 0)
                {
                    //合法控制台锁
                    return true;
                }
            }
            // Each pass reuses the context and the json buffer from the previous device. The first
            // acceptable output returns true at once, so later devices are not tried.
            while ( EleOpenNextDevice(ref eleDeviceContext))
            {
                inData = new byte[]{0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31
                    ,0x31,0x31,0x31,0x31};
                //调用执行模块
                flag = EleExecute(ref eleDeviceContext, "MisavanZJ", inData, (uint)inData.Length,
                                                         json, j, ref i);
                // Uses the same test as for the first device: the execute must succeed and "J"
                // must appear after position 0.
                if (flag)
                {
                    string strID = "";
                    for (int k = 0; k < json.Length; k++)
                    {
                        strID += (char)json[k];
                    }
                    if (strID.IndexOf("J") > 0)
                    {
                        //合法控制台锁
                        return true;
                    }
                }
            }
            //没有合法的控制台锁
            return false;
        }
    }
}
