/*
 * Turns a size code, a '/'-separated list of items, into an area formula string and into summed
 * widths, heights, maximum heights and counts for the M and C sides. Each item is either a
 * dimension string whose '*' fields are read as width, height and count, or a code looked up
 * through clsCakeMC with the work's SavePath; which one depends on whether clsPub.ToInt of the
 * item is zero. A '-' joins two halves: the _M methods lean on the first half, the _C ones on the
 * second, and the _MLC methods handle only such pairs. The only shared state is the work passed
 * in, so calls may come in any order.
 */
using System;
using Project;
using System.Collections;

namespace PE.CaleWorkNum
{
    /// <summary>
    /// 材料分析类
    /// </summary>
    public class clsDK
    {
        /// <summary>
        /// Work whose SavePath every code lookup uses; GetM_MLC and GetC_MLC read it without a null
        /// check, so the callers here test it first.
        /// </summary>
        private PE.Work.clsWork m_work;
        /// <summary>
        /// A null work is accepted; code items then add nothing to areas, widths or heights, though
        /// GetCount_M and GetCount_C still count them.
        /// </summary>
        public clsDK(PE.Work.clsWork p_Work)
        {
            m_work = p_Work;
        }
        ArrayList m_MC_Lst = new ArrayList();
        /// <summary>
        /// Builds an area formula string for a size code whose items are separated by '/'. Plain
        /// items become "width/1000*height/1000" terms, so "600*400" gives "0.6*0.4". Reference
        /// items become the saved definition's evaluated formula tagged "@ code@". Returns "(0)"
        /// when no item contributes, and "" for empty input.
        /// </summary>
        public string GetDKArea(string p_DK)
        {
            string wffs = "";
            // Empty input returns "" rather than "(0)", so an empty code and a code that yields no
            // term give different results.
            if (p_DK == "") return wffs;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                // num, width and height start fresh for each item, so a count or size from one
                // item never carries into the next.
                int num = 1, width = 0, height = 0;
                if (clsPub.ToInt(dk_Items[i]) == 0)//mc 30 mc*2 mc-30/60
                {
                    // The field after '*' is the multiplier, e.g. "mc*2" gives code "mc" and num
                    // 2; without '*' num stays 1.
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 1)
                        num = clsPub.ToInt(items[1]);
                    string code = items[0];
                    // A "(n)" suffix is dropped before lookup, as GetCodeWithoutHeight describes.
                    code = GetCodeWithoutHeight(code);
                    // Without a work no lookup is possible, so the item is skipped and adds no
                    // term.
                    if (m_work != null)
                    {
                        string wff_item = "";
                        clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                        // A code with no formula of its own is treated as an "m-c" pair and both
                        // halves' formulas are combined; GetM_MLC and GetC_MLC give a default
                        // clsCakeMC unless the code splits on '-' into exactly two parts.
                        if (cake.Wffs == "")
                        {
                            clsCakeMC cake_m = GetM_MLC(code);
                            clsCakeMC cake_c = GetC_MLC(code);
                            // Both halves must have formulas; otherwise the term is "0@ code@", so
                            // the code still appears in the string but adds nothing.
                            if (cake_m.Wffs != "" && cake_c.Wffs != "")
                            {
                                wff_item = cake_m.Wffs + "+" + cake_c.Wffs;
                                // The sum is bracketed only when multiplied, so "*num" scales both
                                // halves: num 3 gives "(a+b)*3". A count of 0 or 1 adds no factor
                                // at all.
                                if (num > 1)
                                    wff_item = "(" + cake_m.Wffs + "+" + cake_c.Wffs + ")*" + num.ToString();
                                wff_item = wff_item + "@ " + code + "@";
                            }
                            else
                                wff_item = "0@ " + code + "@";
                        }
                        else
                        {
                            // The code's own formula is evaluated with clsPub.CalExpression and
                            // rounded to 3 decimals, so the term is a plain number: a value of
                            // 0.24 with num 3 gives "0.24*3@ code@".
                            double dChang = Math.Round(clsPub.ToDouble(clsPub.CalExpression(cake.Wffs)), 3);
                            wff_item = dChang.ToString();
                            if (num > 1)
                                wff_item = wff_item + "*" + num.ToString();
                            wff_item = wff_item + "@ " + code + "@";
                        }
                        // Terms join with '+'; the first is added bare so the string never starts
                        // with '+'.
                        if (wffs == "")
                            wffs += wff_item;
                        else
                            wffs += "+" + wff_item;
                    }
                }
                else
                {
                    // Numeric item. With a '-', each half adds its own width*height term, and both
                    // terms use the count taken from the second half.
                    string item = dk_Items[i];
                    if (clsPub.IsSplitByChar(dk_Items[i], '-'))
                    {
                        item = clsPub.GetSplitString(dk_Items[i], '-', 0);
                        string item_1 = clsPub.GetSplitString(dk_Items[i], '-', 1);
                        string[] items = item_1.Split('*');
                        // The count is the third '*' field of the second half only; a third field
                        // in the first half is ignored. For "600*400-300*200*2", num is 2 and the
                        // result gains "0.6*0.4*2+0.3*0.2*2".
                        if (items.Length > 2)
                            num = clsPub.ToInt(items[2]);
                        string[] items_change = item.Split('*');
                        if (items_change.Length > 1)
                            height = clsPub.ToInt(items_change[1]);
                        width = clsPub.ToInt(items_change[0]);
                        // A term is written only when both width and height are positive, so a
                        // half such as "600" with no height adds nothing.
                        if (width > 0 && height > 0)
                        {
                            double length = width / 1000.0, change = height / 1000.0;
                            string numWffs = "";
                            if (num > 1)
                                numWffs = "*" + num.ToString();
                            if (wffs != "")
                                wffs = wffs + "+" + length.ToString() + "*" + change.ToString() + numWffs;
                            else
                                wffs = length.ToString() + "*" + change.ToString() + numWffs;
                        }

                        // Cleared so that a second half with no height cannot reuse the first
                        // half's values and add a term.
                        height = 0;
                        width = 0;
                        items_change = item_1.Split('*');
                        if (items_change.Length > 1)
                            height = clsPub.ToInt(items_change[1]);
                        width = clsPub.ToInt(items_change[0]);
                        if (width > 0 && height > 0)
                        {
                            double length = width / 1000.0, change = height / 1000.0;
                            string numWffs = "";
                            if (num > 1)
                                numWffs = "*" + num.ToString();
                            if (wffs != "")
                                wffs = wffs + "+" + length.ToString() + "*" + change.ToString() + numWffs;
                            else
                                wffs = length.ToString() + "*" + change.ToString() + numWffs;
                        }
                    }
                    else
                    {
                        // items and items_change split the same string. The fields are width,
                        // height and an optional count, e.g. "600*400*3" gives "0.6*0.4*3" and
                        // "600*400" gives "0.6*0.4".
                        string[] items = item.Split('*');
                        if (items.Length > 2)
                            num = clsPub.ToInt(items[2]);
                        string[] items_change = item.Split('*');
                        if (items_change.Length > 1)
                            height = clsPub.ToInt(items_change[1]);
                        width = clsPub.ToInt(items_change[0]);
                        if (width > 0 && height > 0)
                        {
                            double length = width / 1000.0, change = height / 1000.0;
                            string numWffs = "";
                            if (num > 1)
                                numWffs = "*" + num.ToString();
                            if (wffs != "")
                                wffs = wffs + "+" + length.ToString() + "*" + change.ToString() + numWffs;
                            else
                                wffs = length.ToString() + "*" + change.ToString() + numWffs;
                        }
                    }
                }
            }

            // The parentheses let the sum act as one factor in a larger formula. "(0)" is returned
            // when no item produced a term, including when every code was skipped for lack of a
            // work.
            return "(" + (wffs == "" ? "0" : wffs) + ")";
        }

        /// <summary>
        /// 求M/C
        /// </summary>
        /// <param name="p_Code"></param>
        /// <returns></returns>
        public clsCakeMC GetM_MLC(string p_Code)
        {
            // Returned as is when the code does not split on '-' into exactly two parts, for
            // example "a-b-c" or a code with no '-'.
            clsCakeMC mmc = new clsCakeMC();
            string[] mc_item = p_Code.Split('-');
            // Precondition: m_work must be set, since SavePath is read without a check. Only the
            // first part is looked up.
            if (mc_item.Length == 2)
            {
                mmc = new clsCakeMC(m_work.SavePath, mc_item[0]);
            }
            return mmc;
        }
        /// <summary>
        /// Mirror of GetM_MLC that looks up the second part of an "m-c" code instead of the first.
        /// It uses the same two-part rule and also needs a work.
        /// </summary>
        public clsCakeMC GetC_MLC(string p_Code)
        {
            clsCakeMC mmc = new clsCakeMC();
            string[] mc_item = p_Code.Split('-');
            if (mc_item.Length == 2)
            {
                mmc = new clsCakeMC(m_work.SavePath, mc_item[1]);
            }
            return mmc;
        }
        /// <summary>
        /// 宽度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetWidth_M(string p_DK)
        {
            // Sums widths over all items. A code pair goes to GetWidth_MLC_M, a code item adds its
            // looked-up W times its multiplier, and a numeric item adds its first width times its
            // count.
            if (p_DK == "")
                return 0;
            int width = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                string[] mlc_Items = dk_Items[i].Split('-');
                int type = 0;
                if (mlc_Items.Length > 1)
                {
                    if (clsPub.ToInt(mlc_Items[1]) == 0)
                    {
                        type = 1;
                    }
                }
                // Type 1 needs a '-' whose second part clsPub.ToInt reads as zero; a '-' followed
                // by a number stays type 0 and takes the numeric path.
                if (type == 1)
                {
                    // Only the current item is passed, so each pair is summed once.
                    width += GetWidth_MLC_M(dk_Items[i]);
                }
                else
                {
                    int num = 1;
                    // Code items take their multiplier from after '*', and a missing work makes
                    // the item add nothing.
                    if (clsPub.ToInt(dk_Items[i]) == 0)
                    {
                        string[] items = dk_Items[i].Split('*');
                        if (items.Length > 1)
                            num = clsPub.ToInt(items[1]);
                        string code = items[0];
                        code = GetCodeWithoutHeight(code);
                        if (m_work != null)
                        {
                            clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                            width += cake.W * num;
                        }
                    }
                    else
                    {
                        // Numeric items take the count from the third '*' field of the last '-'
                        // half and the width from the first field of the first half. So
                        // "600*400-300*200*2" adds 600*2 = 1200, and "600*400*3" adds 1800 because
                        // its only half is both first and last.
                        string[] halves = dk_Items[i].Split('-');
                        string[] items = halves[halves.Length - 1].Split('*');
                        if (items.Length > 2)
                            num = clsPub.ToInt(items[2]);
                        int wid = clsPub.ToInt(halves[0].Split('*')[0]);
                        width += wid * num;
                    }
                }
            }
            return width;
        }
        /// <summary>
        /// 高度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetHeight_M(string p_DK)
        {
            // Sums heights, counting each height twice. Code items add H*2*num, numeric items add
            // second field*2*count, and any item holding '-' is handed to GetHeight_MLC_M.
            if (p_DK == "")
                return 0;
            int height = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                // Unlike GetWidth_M, any '-' sends the item to the pair routine, whether it is
                // numeric or not.
                if (Project.clsPub.IsSplitByChar(dk_Items[i], '-'))
                {
                    // Like the width, this passes only the current item to the pair routine for
                    // each item that contains '-'.
                    height += GetHeight_MLC_M(dk_Items[i]);
                }
                else
                {
                    int num = 1;
                    if (clsPub.ToInt(dk_Items[i]) == 0)
                    {
                        string[] items = dk_Items[i].Split('*');
                        if (items.Length > 1)
                            num = clsPub.ToInt(items[1]);
                        string code = items[0];
                        code = GetCodeWithoutHeight(code);
                        if (m_work != null)
                        {
                            clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                            // Each height counts twice, so a code with H 300 and "*2" adds 1200.
                            height += cake.H * 2 * num;
                        }
                    }
                    else
                    {
                        // "600*400*3" adds 400*2*3 = 2400; with no second field the height is 0
                        // and nothing is added.
                        string[] items = dk_Items[i].Split('*');
                        if (items.Length > 2)
                            num = clsPub.ToInt(items[2]);
                        int hei = 0;
                        if (items.Length > 1)
                            hei = clsPub.ToInt(items[1]);
                        height += hei * 2 * num;
                    }
                }
            }
            return height;
        }
        /// <summary>
        /// 最大高度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetMaxHeight_M(string p_DK)
        {
            // Takes the largest single height over all items. Multipliers play no part, and 0
            // comes back when no height is found.
            if (p_DK == "")
                return 0;
            int maxHeight = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                if (clsPub.ToInt(dk_Items[i]) == 0)
                {
                    string[] items = dk_Items[i].Split('*');
                    string code = items[0];
                    code = GetCodeWithoutHeight(code);
                    if (m_work != null)
                    {
                        clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                        // A code without its own formula is read as an "m-c" pair, and only the M
                        // half's height is considered.
                        if (cake.Wffs == "")
                        {
                            cake = GetM_MLC(code);
                            if (cake.H > 0 && cake.H > maxHeight)
                                maxHeight = cake.H;
                        }
                        else
                        {
                            if (cake.H > maxHeight)
                                maxHeight = cake.H;
                        }
                    }
                }
                else
                {
                    // The second '*' field is the height, e.g. "600*400*3" gives 400.
                    string[] items = dk_Items[i].Split('*');
                    int hei = 0;
                    if (items.Length > 1)
                        hei = clsPub.ToInt(items[1]);
                    if (hei > maxHeight)
                        maxHeight = hei;
                }
            }
            return maxHeight;
        }
        /// <summary>
        /// 数量
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetCount_M(string p_DK)
        {
            // Counts pieces. Code items count their '*' multiplier (1 if absent), numeric items
            // count their third '*' field (1 if absent), and a numeric item whose first field
            // reads as zero counts nothing.
            if (p_DK == "")
                return 0;
            int num = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                int number = 1;
                // Code items are counted even when no work is set, because counting needs no
                // lookup.
                if (clsPub.ToInt(dk_Items[i]) == 0)
                {
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 1)
                        number = clsPub.ToInt(items[1]);
                }
                else
                {
                    // For a '-' item, only the part that clsPub.GetSplitString returns at index 1
                    // is read, so "600*400-300*200*2" counts 2. Overwriting dk_Items[i] changes
                    // only this local array.
                    if (Project.clsPub.IsSplitByChar(dk_Items[i], '-'))
                    {
                        dk_Items[i] = Project.clsPub.GetSplitString(dk_Items[i], '-', 1);
                    }
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 2)
                        number = clsPub.ToInt(items[2]);
                    // A width field that reads as zero makes the item count 0, even when a count
                    // follows.
                    if (clsPub.ToInt(items[0]) == 0)
                        number = 0;
                }
                num += number;
            }
            return num;
        }
        /// <summary>
        /// 防火宽度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetWidth_C(string p_DK)
        {
            // Sums C widths like GetWidth_M, but without pair handling. A numeric item is split
            // only on '*', with its first field as the width and its third as the count, so
            // "600*400*3" adds 1800.
            if (p_DK == "")
                return 0;
            int width = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                int num = 1;
                if (clsPub.ToInt(dk_Items[i]) == 0)
                {
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 1)
                        num = clsPub.ToInt(items[1]);
                    string code = items[0];
                    code = GetCodeWithoutHeight(code);
                    if (m_work != null)
                    {
                        clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                        width += cake.W * num;
                    }
                }
                else
                {
                    // A '-' is not split out here, so the fields come from the raw item text.
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 2)
                        num = clsPub.ToInt(items[2]);
                    int wid = clsPub.ToInt(items[0]);
                    width += wid * num;
                }
            }
            return width;
        }
        /// <summary>
        /// 防火高度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetHeight_C(string p_DK)
        {
            // Sums C heights with the same doubling as GetHeight_M: code items add H*2*num and
            // numeric items add second field*2*count. Items holding '-' are not sent to a pair
            // routine.
            if (p_DK == "")
                return 0;
            int height = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                int num = 1;
                if (clsPub.ToInt(dk_Items[i]) == 0)
                {
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 1)
                        num = clsPub.ToInt(items[1]);
                    string code = items[0];
                    code = GetCodeWithoutHeight(code);
                    if (m_work != null)
                    {
                        clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                        height += cake.H * 2 * num;
                    }
                }
                else
                {
                    // "600*400*2" adds 400*2*2 = 1600.
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 2)
                        num = clsPub.ToInt(items[2]);
                    int hei = 0;
                    if (items.Length > 1)
                        hei = clsPub.ToInt(items[1]);
                    height += hei * 2 * num;
                }
            }
            return height;
        }
        /// <summary>
        /// 防火最大高度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetMaxHeight_C(string p_DK)
        {
            // Largest single height for the C side. A code without its own formula falls back to
            // the C half of an "m-c" pair, where GetMaxHeight_M uses the M half.
            if (p_DK == "")
                return 0;
            int maxHeight = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                if (clsPub.ToInt(dk_Items[i]) == 0)
                {
                    string[] items = dk_Items[i].Split('*');
                    string code = items[0];
                    if (m_work != null)
                    {
                        code = GetCodeWithoutHeight(code);
                        clsCakeMC cake = new clsCakeMC(m_work.SavePath, code);
                        if (cake.Wffs == "")
                        {
                            cake = GetC_MLC(code);
                        }
                        if (cake.H > maxHeight)
                            maxHeight = cake.H;
                    }
                }
                else
                {
                    // Numeric items supply their second '*' field; multipliers are ignored.
                    string[] items = dk_Items[i].Split('*');
                    int hei = 0;
                    if (items.Length > 1)
                        hei = clsPub.ToInt(items[1]);
                    if (hei > maxHeight)
                        maxHeight = hei;
                }
            }
            return maxHeight;
        }
        /// <summary>
        /// 防火材料数量
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetCount_C(string p_DK)
        {
            // Uses the same counting rule as GetCount_M, but a '-' is not split out, so the whole
            // item is split on '*'.
            if (p_DK == "")
                return 0;
            int num = 0;
            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                int number = 1;
                if (clsPub.ToInt(dk_Items[i]) == 0)
                {
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 1)
                        number = clsPub.ToInt(items[1]);
                    num += number;
                }
                else
                {
                    string[] items = dk_Items[i].Split('*');
                    if (items.Length > 2)
                        number = clsPub.ToInt(items[2]);
                    // A first field that reads as zero gives 0 for the item, even if a count
                    // follows.
                    if (clsPub.ToInt(items[0]) == 0)
                        number = 0;
                    num += number;
                }
            }
            return num;
        }
        /// <summary>
        /// 混材高度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetHeight_MLC_M(string p_DK)
        {
            // Height for "m-c" pair items only; any item that does not split on '-' into exactly
            // two parts is skipped. Each pair adds twice the M height less the C height, times the
            // count.
            if (p_DK == "")
                return 0;
            int height = 0;

            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                string[] item = dk_Items[i].Split('-');
                if (item.Length != 2)
                    continue;
                string mItem = item[0];
                string cItem = item[1];
                int num = 1;
                // Code pair: the count follows '*' in the C half, so "mc-cc*2" reads codes "mc"
                // and "cc" with count 2. Both codes are stripped of "(n)" suffixes before lookup.
                if (clsPub.ToInt(mItem) == 0)
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 1)
                    {
                        num = clsPub.ToInt(items[1]);
                        cItem = items[0];
                    }
                    if (m_work != null)
                    {
                        clsCakeMC mCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(mItem));
                        clsCakeMC cCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(cItem));
                        if (mCake.H > 0 && cCake.H > 0)
                        {
                            // Both heights must be positive. With M H 300, C H 100 and count 2,
                            // this adds (600-100)*2 = 1000.
                            height += (mCake.H * 2 - cCake.H) * num;
                        }
                    }
                }
                else
                {
                    // Numeric pair: each height is that half's second '*' field, and the count is
                    // the C half's third field.
                    string[] items = cItem.Split('*');
                    if (items.Length > 2)
                        num = clsPub.ToInt(items[2]);
                    int mHeight = 0;
                    string[] mitems = mItem.Split('*');
                    if (mitems.Length > 1)
                        mHeight = clsPub.ToInt(mitems[1]);
                    int cHeight = 0;
                    string[] citems = cItem.Split('*');
                    if (citems.Length > 1)
                        cHeight = clsPub.ToInt(citems[1]);
                    // "600*400-300*200*2" adds (400*2-200)*2 = 1200; a missing height counts as 0.
                    height += (mHeight * 2 - cHeight) * num;
                }
            }
            return height;
        }
        /// <summary>
        /// 混材宽度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetWidth_MLC_M(string p_DK)
        {
            // Width for "m-c" pair items only, taken from the M half; items that do not split into
            // exactly two '-' parts are skipped.
            if (p_DK == "")
                return 0;
            int Width = 0;

            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                string[] item = dk_Items[i].Split('-');
                if (item.Length != 2)
                    continue;
                string mItem = item[0];
                string cItem = item[1];
                int num = 1;
                if (clsPub.ToInt(mItem) == 0)
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 1)
                    {
                        num = clsPub.ToInt(items[1]);
                        cItem = items[0];
                    }
                    if (m_work != null)
                    {
                        clsCakeMC mCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(mItem));
                        clsCakeMC cCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(cItem));
                        if (mCake.W > 0 && cCake.W > 0)
                        {
                            // Only the M width is added, but the C code must also have a positive
                            // width for the pair to count. M W 600 with count 2 adds 1200.
                            Width += mCake.W * num;
                        }
                    }
                }
                else
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 2)
                        num = clsPub.ToInt(items[2]);
                    int mWidth = 0;
                    // The whole M half goes through clsPub.ToInt rather than its first '*' field;
                    // the count comes from the C half's third field.
                    mWidth = clsPub.ToInt(mItem);
                    Width += mWidth * num;
                }
            }
            return Width;
        }
        /// <summary>
        /// 防火混材高度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetHeight_MLC_C(string p_DK)
        {
            // C-side height of "m-c" pairs: each pair adds its C height times the count, not
            // doubled as in GetHeight_MLC_M.
            if (p_DK == "")
                return 0;
            int height = 0;

            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                string[] item = dk_Items[i].Split('-');
                if (item.Length != 2)
                    continue;
                string mItem = item[0];
                string cItem = item[1];
                int num = 1;
                if (clsPub.ToInt(mItem) == 0)
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 1)
                    {
                        num = clsPub.ToInt(items[1]);
                        cItem = items[0];
                    }
                    if (m_work != null)
                    {
                        clsCakeMC mCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(mItem));
                        clsCakeMC cCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(cItem));
                        if (mCake.H > 0 && cCake.H > 0)
                        {
                            // Adds only the C height, yet the M height must also be positive; C H
                            // 100 with count 3 adds 300.
                            height += cCake.H * num;
                        }
                    }
                }
                else
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 2)
                        num = clsPub.ToInt(items[2]);
                    int cHeight = 0;
                    string[] citems = cItem.Split('*');
                    if (citems.Length > 1)
                        cHeight = clsPub.ToInt(citems[1]);
                    // "600*400-300*200*2" adds 200*2 = 400.
                    height += cHeight * num;
                }
            }
            return height;
        }
        /// <summary>
        /// 防火混材宽度
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetWidth_MLC_C(string p_DK)
        {
            // C-side width of "m-c" pairs: each pair adds its C width times the count, under the
            // same pair rules as GetWidth_MLC_M.
            if (p_DK == "")
                return 0;
            int width = 0;

            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                string[] item = dk_Items[i].Split('-');
                if (item.Length != 2)
                    continue;
                string mItem = item[0];
                string cItem = item[1];
                int num = 1;
                if (clsPub.ToInt(mItem) == 0)
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 1)
                    {
                        num = clsPub.ToInt(items[1]);
                        cItem = items[0];
                    }
                    if (m_work != null)
                    {
                        clsCakeMC mCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(mItem));
                        clsCakeMC cCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(cItem));
                        if (mCake.W > 0 && cCake.W > 0)
                        {
                            // Both widths must be positive, but only the C width is added.
                            width += cCake.W * num;
                        }
                    }
                }
                else
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 2)
                        num = clsPub.ToInt(items[2]);
                    int cWidth = 0;
                    // As in GetWidth_MLC_M, a whole half goes through clsPub.ToInt, here the C
                    // half.
                    cWidth = clsPub.ToInt(cItem);
                    width += cWidth * num;
                }
            }
            return width;
        }
        /// <summary>
        /// 防火混材数
        /// </summary>
        /// <param name="p_DK"></param>
        /// <returns></returns>
        public int GetCount_MLC(string p_DK)
        {
            // Counts "m-c" pairs: each pair adds the count from its C half, 1 by default.
            if (p_DK == "")
                return 0;
            int num = 0;

            string[] dk_Items = p_DK.Split('/');
            for (int i = 0; i < dk_Items.Length; i++)
            {
                string[] item = dk_Items[i].Split('-');
                if (item.Length != 2)
                    continue;
                string mItem = item[0];
                string cItem = item[1];
                int number = 1;
                if (clsPub.ToInt(mItem) == 0)
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 1)
                    {
                        number = clsPub.ToInt(items[1]);
                        cItem = items[0];
                    }
                    if (m_work != null)
                    {
                        clsCakeMC mCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(mItem));
                        clsCakeMC cCake = new clsCakeMC(m_work.SavePath, GetCodeWithoutHeight(cItem));
                        // A code pair counts only when both halves have a positive height, so a
                        // pair whose lookups give no height adds nothing.
                        if (mCake.H > 0 && cCake.H > 0)
                        {
                            num += number;
                        }
                    }
                }
                else
                {
                    string[] items = cItem.Split('*');
                    if (items.Length > 2)
                        number = clsPub.ToInt(items[2]);
                    // Numeric pairs are counted without any size check, e.g. "600*400-300*200*2"
                    // adds 2.
                    num += number;
                }
            }
            return num;
        }

        /// <summary>
        /// 去掉code特殊数据
        /// </summary>
        /// <param name="p_code"></param>
        /// <returns></returns>
        public string GetCodeWithoutHeight(string p_code)
        {
            // Strips a trailing "(n)" part from a code so the bare code can be looked up.
            string codeChange = p_code;
            string[] codeHeight = p_code.Split('(');
            // Only a code with exactly one '(' is considered; a code with none or with several is
            // returned unchanged.
            if (codeHeight.Length == 2)
            {
                // The text after '(' must read as a positive number through clsPub.ToInt;
                // otherwise the code is returned as given, parenthesis included.
                int heightNum = clsPub.ToInt(codeHeight[1]);
                if (heightNum > 0)
                {
                    codeChange = codeHeight[0];
                }
            }
            return codeChange;
        }
    }
}
