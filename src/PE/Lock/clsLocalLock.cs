/*
 * Talks to Rockey4 dongles through the CRockey4Class COM wrapper. Its DoCmd takes a command code
 * plus eight by-ref slots that carry inputs in and results back out. Both public methods first
 * list dongles with a find then find-next loop that ends only when DoCmd throws a COMException,
 * keeping the handles in a 32-slot array. GetLockID returns the first handle found.
 * BeRightFullLock opens each dongle, counts the checks that pass and turns that count into 1 or 0.
 * GetRandomSeed and GetResultSeed are band lookup tables that the seed check uses to pick a seed
 * and the sum it expects back.
 */
using System;
using ROCKEY4;

namespace PE.Lock
{
    /// <summary>
    /// The class has no fields, and each method builds its own COM object and local slots, so calls
    /// share no state and can come in any order.
    /// </summary>
    public class clsLocalLock
    {
        public clsLocalLock()
        {
        }
        /// <summary>
        /// Returns, as an int, the handle DoCmd reported for the first dongle found. The find-next
        /// loop still runs to its end, but only slot 0 is read.
        /// </summary>
        public int GetLockID()
        {
            CRockey4 Rocky4 = new ROCKEY4.CRockey4Class();
            uint i = 0;
            uint id = 0;

            // p3 and p4 are the fixed pair passed to find. DoCmd takes every slot by ref and may
            // overwrite it, which is why later code sets these two again before reusing them.
            ushort p3 = 0x4FEF;
            ushort p4 = 0xBCBC;
            ushort p5 = 0;
            ushort p6 = 0;
            ushort res = 0;
            // pOutData starts as a boxed 0. A read command replaces it with the data it returns.
            object pOutData = 0;

            int intNum = 0;
            uint[] intID = new uint[32];

            try
            {
                // Each found handle comes back in id. The while (true) has no exit of its own: the
                // first COMException from DoCmd lands in the empty catch, which leaves intNum as
                // the number of handles stored.
                Rocky4.DoCmd((ushort)(Ry4Cmd.RY_FIND), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                intID[intNum] = id; intNum++;
                while (true)
                {
                    Rocky4.DoCmd((ushort)(Ry4Cmd.RY_FIND_NEXT), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                    intID[intNum] = id; intNum++;
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }


            // If the first RY_FIND throws, nothing was stored and the freshly allocated array
            // yields 0, so 0 is returned.
            uint t = intID[0];
            return (int)t;
        }
        /// <summary>
        /// Returns 1 when RightCount is exactly 3 once the dongle loop ends, and 0 otherwise. The
        /// first point comes from finding a byte of value 74 in the dongle's memory. Only after
        /// that do the user ID, CALCULATE2 and seed checks run, and each adds one point.
        /// </summary>
        public int BeRightFullLock()
        {
            int RightCount = 0;

            ROCKEY4.CRockey4Class Rocky4 = new ROCKEY4.CRockey4Class();
            uint i = 0;
            uint id = 0;

            ushort p3 = 0x4FEF;
            ushort p4 = 0xBCBC;
            ushort p5 = 0;
            ushort p6 = 0;
            ushort res = 0;
            object pOutData = 0;

            int intNum = 0;
            uint[] intID = new uint[32];


            try
            {
                // This is the same find loop as in GetLockID: it fills intID[0..intNum-1] and
                // stops at the first COMException.
                Rocky4.DoCmd((ushort)(Ry4Cmd.RY_FIND), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                intID[intNum] = id; intNum++;
                while (true)
                {
                    Rocky4.DoCmd((ushort)(Ry4Cmd.RY_FIND_NEXT), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                    intID[intNum] = id; intNum++;
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
            try
            {
                for (int kk = 0; kk < intNum; kk++)
                {
                    uint t = intID[kk];
                    id = t;

                    // The slots are set back each pass because the previous dongle's commands
                    // wrote their results into p3..p6 through ref. Without this, the open would
                    // receive stale values.
                    p3 = 0x4FEF;
                    p4 = 0xBCBC;
                    p5 = 0;
                    p6 = 0;
                    // Opens the dongle whose handle is in id. The slot i comes back holding a
                    // value that the next line casts to Ry4Type.
                    Rocky4.DoCmd((ushort)(Ry4Cmd.RY_OPEN), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                    Ry4Type t2 = (Ry4Type)i;
                    p3 = 0;
                    p4 = 15;
                    pOutData = 0;
                    // Reads with p3 = 0 and p4 = 15. The data comes back as a byte[] in pOutData,
                    // and the cast below expects that type.
                    Rocky4.DoCmd((ushort)(Ry4Cmd.RY_READ), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                    byte[] bBytes1 = (byte[])pOutData;


                    for (int intI = 0; intI < bBytes1.Length; intI++)
                    {
                        // byte.ToString() gives decimal text, so this matches a byte equal to 74.
                        // The break stops the scan at the first match.
                        if (bBytes1[intI].ToString() == "74")
                        {
                            RightCount = 1;
                            break;
                        }
                    }
                    if (RightCount == 1)
                    {
                        // id is set back to the handle t before the user ID read, because DoCmd
                        // writes its result into id. The comparison below reads that returned
                        // value.
                        id = t;
                        Rocky4.DoCmd((ushort)(Ry4Cmd.RY_READ_USERID), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                        if (id == 33563432)
                        {
                            RightCount++;
                        }

                        // CALCULATE2 gets fresh inputs 9, 12, 36 and 12 in p3..p6, with id and i
                        // cleared. It returns its four results in the same slots.
                        id = 0;
                        i = 0;
                        p3 = 9;
                        p4 = 12;
                        p5 = 36;
                        p6 = 12;

                        Rocky4.DoCmd((ushort)(Ry4Cmd.RY_CALCULATE2), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                        // The products are computed in int. Two ushorts can multiply past
                        // int.MaxValue and wrap in the default unchecked context. Only the final
                        // int is widened to double for the exact comparison with 203003680.
                        double tmp = p3 * p4 - p5 * p6;
                        if (tmp == 203003680)
                        {
                            RightCount++;
                        }



                        // RY_RANDOM returns its value in p3, which the next lines use.
                        Rocky4.DoCmd((ushort)(Ry4Cmd.RY_RANDOM), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                        System.Random crem = new Random();
                        // p3 (0 to 65535) plus 0 to 199 from a new Random gives a value from 0 to
                        // 65734. GetRandomSeed maps it to one of its fifteen band seeds.
                        uint seed = (uint)(p3 + crem.Next(200));
                        seed = GetRandomSeed(seed);
                        i = seed;
  
                        // The seed goes in through i, and the four results come back in p3..p6.
                        Rocky4.DoCmd((ushort)(Ry4Cmd.RY_SEED), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                        if ((p3 + p4 - p5 + p6) == GetResultSeed(seed))
                        {
                            RightCount++;
                        }

                    }
                    // The close runs for every dongle that was opened, whether or not the inner
                    // checks ran.
                    Rocky4.DoCmd((ushort)(Ry4Cmd.RY_CLOSE), ref res, ref id, ref i, ref p3, ref p4, ref p5, ref p6, ref pOutData);
                    // A count of 4 stops the scan of further dongles. The return test below then
                    // sees 4.
                    if (RightCount == 4)
                    {
                        break;
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Any COMException in the open, read or check sequence ends the whole dongle loop.
                // The converted code is held only in a local, and RightCount as it stood at the
                // failure decides the result.
                Ry4ErrCode e1 = (Ry4ErrCode)((uint)e.ErrorCode);
            }
            if (RightCount == 3) return 1; else return 0;
        }


        /// <summary>
        /// Picks a seed by band of p_num: steps of 100 below 1000, steps of 1000 from 1000 to 4999,
        /// and one value for 5000 and above. Example: 250 falls in the 200 to 299 band and yields
        /// 381234, and 4500 yields 652341.
        /// </summary>
        public uint GetRandomSeed(uint p_num)
        {
            uint seed = 0;

            if (p_num < 100)
            {
                seed = 38679;
            }
            else if (p_num < 200)
            {
                seed = 38999;
            }
            else if (p_num < 300)
            {
                seed = 381234;
            }
            else if (p_num < 400)
            {
                seed = 387981;
            }
            else if (p_num < 500)
            {
                seed = 38000;

            }
            else if (p_num < 600)
            {
                seed = 12999;
            }
            else if (p_num < 700)
            {
                seed = 38555;
            }
            else if (p_num < 800)
            {
                seed = 389393;
            }
            else if (p_num < 900)
            {
                seed = 385665;
            }
            else if (p_num < 1000)
            {
                seed = 409876;
            }
            else if (p_num < 2000)
            {
                seed = 346782;
            }
            else if (p_num < 3000)
            {
                seed = 98365;
            }
            else if (p_num < 4000)
            {
                seed = 54230;
            }
            else if (p_num < 5000)
            {
                seed = 652341;
            }
            else
            {
                seed = 362341;
            }
            return seed;
        }
        /// <summary>
        /// Uses the same band edges as GetRandomSeed but returns signed int values, two of them
        /// negative. BeRightFullLock compares this output with an int sum of four ushorts, which
        /// can also be negative.
        /// </summary>
        public int GetResultSeed(uint p_num)
        { 
            int seed = 0;
            if (p_num < 100)
            {
                seed = 17836;
            }
            else if (p_num < 200)
            {
                seed = 32663;
            }
            else if (p_num < 300)
            {
                seed = 118650;
            }
            else if (p_num < 400)
            {
                seed = 115265;
            }
            else if (p_num < 500)
            {
                seed = 19144;

            }
            else if (p_num < 600)
            {
                seed = 31629;
            }
            else if (p_num < 700)
            {
                seed = 100062;
            }
            else if (p_num < 800)
            {
                seed = -1842;
            }
            else if (p_num < 900)
            {
                seed = 50155;
            }
            else if (p_num < 1000)
            {
                seed = 110101;
            }
            else if (p_num < 2000)
            {
                seed = 81075;
            }
            else if (p_num < 3000)
            {
                seed = 74649;
            }
            else if (p_num < 4000)
            {
                seed = 66316;
            }
            else if (p_num < 5000)
            {
                seed = -10749;
            }
            else
            {
                seed = 26696;
            }
            return seed;
        }
    }
}
