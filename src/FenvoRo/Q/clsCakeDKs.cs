/*
 * Parses a '/'-separated list of wall opening definitions into clsCakeDK entries and keeps them in
 * a list, with an indexer, Count and Add for access. Each segment is read either as a named type,
 * whose width and height come from clsCakeMC, or as explicit sizes written with '*'. An optional
 * '(x,y)' part gives the position, and Order sorts the entries by Out_X.
 */
using System;
using System.Collections;
using PE.CaleWorkNum;

namespace FenvoRo.Q
{
    /// <summary>
    /// 剪力墙洞口定义解析
    /// </summary>
    public class clsCakeDKs
    {
        /// <summary>
        /// Holds clsCakeDK entries in parse or Add order until Order sorts them in place.
        /// </summary>
        private ArrayList m_lst = new ArrayList();

        public clsCakeDKs()
        {
        }

        /// <param name="p_defineStr"></param>
        /// <param name="p_work"></param>
        public clsCakeDKs(string p_defineStr, PE.Work.clsWork p_work)
        {
            // An empty definition leaves the list empty, the same as the parameterless
            // constructor.
            if (p_defineStr == "") return;

            //Lign_2000(500)*16/Z1_2000(100)*16+495*420
            string[] tempStr = p_defineStr.Split('/');

            for (int i = 0; i < tempStr.Length; i++)
            {
                string L = tempStr[i];
                // Segments for which ToInt returns 0 take the named branch; the others are read as
                // B*H or B*H*Num sizes.
                if (Project.clsPub.ToInt(L) == 0)
                {
                    // Text between '(' and ')' is the position part. The text outside it is used for
                    // size and count.
                    string[] dkTemp = L.Split('(');
                    if (dkTemp.Length > 1)
                    {
                        int closeIdx = dkTemp[1].IndexOf(')');
                        // If ToInt returns 0 for "Lign_2000(500)*16", dkTemp is ["Lign_2000",
                        // "500)*16"] and L becomes "Lign_2000*16", so the count after ')' is kept.
                        L = dkTemp[0] + (closeIdx >= 0 ? dkTemp[1].Substring(closeIdx + 1) : "");
                    }

                    string[] lTemp = L.Split('*');

                    clsDK m_DK = new PE.CaleWorkNum.clsDK(p_work);

                    clsCakeDK dk = new clsCakeDK();

                    // lTemp[0] is the name before any '*'. It is resolved against the work's
                    // SavePath to get the opening's width and height.
                    clsCakeMC mcCake = new clsCakeMC(p_work.SavePath, lTemp[0]);

                    dk.B = mcCake.W;

                    dk.H = mcCake.H;


                    // Num stays 1 unless exactly one '*' follows the name.
                    dk.Num = 1;
                    if (lTemp.Length == 2)
                    {
                        dk.Num = Project.clsPub.ToInt(lTemp[1]);
                    }

                    if (dkTemp.Length > 1)
                    {
                        // dkTemp[1] is still the raw text after '(', including ')' and anything
                        // after it. Out_X is whatever ToInt makes of it, and Out_Y is read from
                        // the text after the first comma.
                        dk.Out_X = Project.clsPub.ToInt(dkTemp[1]);
                        dk.Out_Y = 0;

                        string[] dkOut = dkTemp[1].Split(',');
                        if (dkOut.Length > 1)
                        {
                            dk.Out_Y = Project.clsPub.ToInt(dkOut[1]);
                        }

                        dk.DefineOut = 1;
                    }


                    Add(dk);
                }
                else
                {

                    string[] dkTemp = L.Split('(');
                    if (dkTemp.Length > 1)
                    {
                        // Unlike the named branch, all text from '(' on is dropped, so a count
                        // written after ')' is not read.
                        L = dkTemp[0];
                    }

                    string[] lTemp = L.Split('*');

                    clsCakeDK dk = new clsCakeDK();

                    // Any other part count leaves B, H and Num at clsCakeDK's defaults.
                    if (lTemp.Length == 3)
                    {
                        dk.B = Project.clsPub.ToInt(lTemp[0]);
                        dk.H = Project.clsPub.ToInt(lTemp[1]);
                        dk.Num = Project.clsPub.ToInt(lTemp[2]);
                    }
                    else if (lTemp.Length == 2)
                    {
                        dk.B = Project.clsPub.ToInt(lTemp[0]);
                        dk.H = Project.clsPub.ToInt(lTemp[1]);
                        dk.Num = 1;
                    }

                    if (dkTemp.Length > 1)
                    {

                        dk.Out_X = Project.clsPub.ToInt(dkTemp[1]);
                        dk.Out_Y = 0;

                        string[] dkOut = dkTemp[1].Split(',');
                        if (dkOut.Length > 1)
                        {
                            dk.Out_Y = Project.clsPub.ToInt(dkOut[1]);
                        }

                        dk.DefineOut = 1;
                    }

                    // The '+' is looked for only in the text before '('. The part after the first
                    // '+' becomes H_LL.
                    string[] hllTemp = L.Split('+');
                    if (hllTemp.Length > 1)
                    {
                        dk.H_LL = Project.clsPub.ToInt(hllTemp[1]);
                    }

                    Add(dk);
                }
            }
        }

        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsCakeDK this[int p_index]
        {
            get
            {
                return (clsCakeDK)m_lst[p_index];
            }
            set
            {
                m_lst[p_index] = value;
            }
        }

        public int Count
        {
            get
            {
                return m_lst.Count;
            }
        }

        /// <param name="p_CakeDK"></param>
        public void Add(clsCakeDK p_CakeDK)
        {
            m_lst.Add(p_CakeDK);
        }

        public void Order()
        {
            // Exchange sort by ascending Out_X. Entries with equal Out_X are never swapped
            // directly, but other swaps can still change their relative order.
            for (int i = 0; i < Count; i++)
            {
                for (int j = i + 1; j < Count; j++)
                {
                    if (this[j].Out_X < this[i].Out_X)
                    {
                        // this[i] is cloned before it is overwritten, so the list ends up holding
                        // the clone rather than the original object.
                        clsCakeDK cakeDK = this[i].Clone();
                        this[i] = this[j];
                        this[j] = cakeDK;
                    }
                }
            }
        }
    }
}
