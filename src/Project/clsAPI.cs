/*
 * Declares imm32 input-method functions and uses them to switch a window's input method from
 * full-width to half-width character shape.
 */
using System;
using System.Runtime.InteropServices;

namespace Project
{
    class clsAPI
    {
        [DllImport("imm32.dll", EntryPoint = "ImmGetContext")]
        public static extern IntPtr ImmGetContext(IntPtr hwnd);

        [DllImport("imm32.dll", EntryPoint = "ImmGetOpenStatus")]
        public static extern bool ImmGetOpenStatus(IntPtr himc);

        [DllImport("imm32.dll", EntryPoint = "ImmSetOpenStatus")]
        public static extern bool ImmSetOpenStatus(IntPtr himc, bool b);

        [DllImport("imm32.dll", EntryPoint = "ImmGetConversionStatus")]
        public static extern bool ImmGetConversionStatus(IntPtr himc, ref int lpdw, ref int lpdw2);

        [DllImport("imm32.dll", EntryPoint = "ImmSimulateHotKey")]
        public static extern int ImmSimulateHotKey(IntPtr hwnd, int lngHotkey);

        const int IME_CMODE_FULLSHAPE = 0x8;
        const int IME_CHOTKEY_SHAPE_TOGGLE = 0x11;


        /// <summary>
        /// 全半角切换
        /// </summary>
        public static void ChangeHalfKey(IntPtr p_Handle)
        {
            // Switches shape only when the input method is open, its conversion mode could be
            // read, and the IME_CMODE_FULLSHAPE bit is set. It does this by simulating the
            // shape-toggle hotkey, so a window already in half-width mode is left unchanged.
            IntPtr vHimc = ImmGetContext(p_Handle);
            if (ImmGetOpenStatus(vHimc))
            {
                int b = 0, d = 0;
                bool bVal = ImmGetConversionStatus(vHimc, ref b, ref d);
                if (bVal)
                {
                    if ((b & IME_CMODE_FULLSHAPE) > 0)
                        ImmSimulateHotKey(p_Handle, IME_CHOTKEY_SHAPE_TOGGLE);
                }
            }
        }
    }
}
