/*
 * Checks a network Rockey4 dongle through the NetROCKEY4 COM wrapper, using the same DoCmd pattern
 * of a command code and eight by-ref slots. BeRightFullLock finds only the first dongle, opens it
 * and runs three checks: the user ID, a CALCULATE2 result and a memory byte of value 74. It then
 * closes the dongle and returns 1 when all three pass and 0 otherwise. A COMException during the
 * find gives 0. During the checks, the ERR_NET_LOGIN and ERR_NET_LOGINAGAIN codes give -1 and any
 * other code gives 0.
 */
namespace PE.NetLock
{
    public class clsNetLock
    {
        public clsNetLock() { }
        public int BeRightFullLock()
        {
            frmWarn f = new frmWarn();
            int RightCount = 0;

            NetROCKEY4.CNetRockey4Class Rocky4 = new NetROCKEY4.CNetRockey4Class();
            uint i = 0;
            uint id = 0;

            ushort p3 = 0;
            ushort p4 = 0;
            ushort p5 = 0;
            ushort p6 = 0;
            ushort res = 0;
            object pOutData = 0;
            int intNum = 0;
            uint[] intID = new uint[32];


            try
            {
                p3 = 0x4FEF;
                p4 = 0xBCBC;
                pOutData = 0;
                // Only RY_FIND is called, with no find-next, so only the first dongle is ever
                // checked. Its handle comes back in id.
                Rocky4.DoCmd((ushort)(NetRy4Cmd.RY_FIND), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                intID[intNum] = id; intNum++;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Ry4ErrCode e1 = (Ry4ErrCode)((uint)e.ErrorCode);
                // A failed find ends the check with 0, whatever the error code.
                return 0;
            }
            


            uint t = intID[0];
            try
            {
                id = t;
                // i is set to 0x10000 before the open, unlike the local variant, which passes
                // whatever is in i.
                i = 0x10000;
                p3 = 0x4FEF;
                p4 = 0xBCBC;

                Rocky4.DoCmd((ushort)(NetRy4Cmd.RY_OPEN), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                //提番1
                Rocky4.DoCmd((ushort)(NetRy4Cmd.RY_READ_USERID), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
               
                // RY_READ_USERID writes the user ID into id, replacing the handle that was there.
                if (id == 33563432)
                    RightCount++;
                
                //提番2
                
                id = 0;
                // CALCULATE2 gets the inputs 12, 35, 9 and 18 in p3..p6, with id and i cleared.
                // Its results come back in the same four slots.
                i = 0;
                p3 = 12;
                p4 = 35;
                p5 = 9;
                p6 = 18;
                Rocky4.DoCmd((ushort)(NetRy4Cmd.RY_CALCULATE2), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                // As in the local variant, the products are formed in int, which can wrap for
                // large ushort results, before widening to double.
                double tmp = p3 * p4 - p5 * p6;
                bool b_tmp = (172729886 - tmp) == 0;
                if (b_tmp)
                {
                    RightCount++;
                }

                //提番3
                p3 = 0;
                // p3 and p4 are set again because CALCULATE2 overwrote them. The bytes come back
                // in pOutData as a byte[].
                p4 = 15;
                pOutData = 0;
                Rocky4.DoCmd((ushort)(NetRy4Cmd.RY_READ), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                byte[] bBytes1 = (byte[])pOutData;
                for (int intI = 0; intI < bBytes1.Length; intI++)
                {
                    // Matches the first byte whose decimal text is "74" and counts it only once.
                    if (bBytes1[intI].ToString() == "74")
                    {
                        RightCount++;
                        break;
                    }
                }
                
                // id is set back to the handle t before the close, because the user ID read and
                // the CALCULATE2 setup replaced it.
                id = t;
                Rocky4.DoCmd((ushort)(NetRy4Cmd.RY_CLOSE), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
               
             }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Ry4ErrCode e1 = (Ry4ErrCode)((uint)e.ErrorCode);
                
                // The two login codes map to -1, so a caller can tell them apart from other
                // failures, which give 0.
                if (e1 == Ry4ErrCode.ERR_NET_LOGIN || e1 == Ry4ErrCode.ERR_NET_LOGINAGAIN)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            
            // Returns 1 only when all three checks passed.
            if (RightCount == 3) return 1; else return 0;
            
        }

    }
}
