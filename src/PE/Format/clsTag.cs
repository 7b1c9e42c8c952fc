/*
 * Parses a tag string into a list of clsTagJ items by matching it against twenty
 * regular-expression shapes that the constructor builds. PattternStyle returns the index of the
 * first shape that matches the whole text. That index decides how TagJList splits the text on '+',
 * '/' or a space. GetTagJ classifies each piece again and reads its fields, and TagJList then sets
 * the position fields Loc, Index, EndLevel or Num. A trailing " T" is stripped from the text, kept
 * in m_TagClass and copied onto every item GetTagJ builds.
 */
using System;
using PE.GJ;
using Project;
using System.Text.RegularExpressions;

namespace PE.Format
{
    //钢筋标注表达文本项
    public class clsTag
    {
        /// <summary>
        /// Grade character set. The four private-use characters are matched literally alongside A,
        /// B, C and L, and because matching uses IgnoreCase the letters also match in lower case.
        /// </summary>
        public const string PATTTERN_RATE = "[ABCL\uE000\uE001\uE002\uE003]";
        /// <summary>
        /// Diameter: digits with an optional decimal part, such as 20 or 12.5.
        /// </summary>
        public const string PATTTERN_DIA = "[0-9]+([.][0-9]+)?";
        /// <summary>
        /// Equivalent to one or more digits.
        /// </summary>
        public const string PATTTERN_NUM = "[0-9]+[0-9]*";
        public const string SEPERATOR = "#";
        private string m_TagStr;
        public string TagStr { get { return m_TagStr; } 
            set {
                // Like the constructor, the setter trims the text and strips a trailing " T",
                // keeping it only as the tag class.
                m_TagClass = "";
                // The class was cleared first, so a "T" from earlier text does not carry over; a
                // null value throws on TrimEnd.
                value = value.TrimEnd(' ');
                if (value.Length > 2 && value.Substring(value.Length - 2, 2).ToUpper() == " T")
                {
                    value = value.Substring(0, value.Length - 2);
                    m_TagClass = "T";
                }
                m_TagStr = value;
            } }

        /// <summary>
        /// The order of these shapes matters. PattternStyle returns the first index that matches,
        /// so a later shape only receives text that every earlier shape rejects.
        /// </summary>
        private string[] PATTTERN = new string[20];
        /// <summary>
        /// Either empty or "T"; it is set from the text and copied onto each item GetTagJ returns.
        /// </summary>
        private string m_TagClass = "";

        public clsTag(string p_TagStr)
        {
            // p_TagStr must not be null. Trailing spaces go first, so "4A20 T " becomes "4A20"
            // with class "T". ToUpper lets " t" match as well. The length test leaves a bare " T"
            // unchanged.
            this.m_TagStr = p_TagStr.TrimEnd(' ');
            if (m_TagStr.Length > 2 && m_TagStr.Substring(m_TagStr.Length - 2, 2).ToUpper() == " T")
            {
                m_TagStr = m_TagStr.Substring(0, m_TagStr.Length - 2);
                m_TagClass = "T";
            }

            // S1 is an optional N followed by an optional G, in that order. S2 is an optional
            // range in square brackets, such as [2-5].
            string S1 = "([N])?([G])?";
            string S2 = "([[][0-9]+[0-9]*[-][0-9]+[0-9]*[]])?";


            // Shape 0 is grade plus diameter (A20). Shape 1 adds a count, the S1 prefix and the S2
            // range (N4A20[1-3]). Shape 2 adds a space and two counts (4A20 3/2). Shape 3 adds an
            // S3 bracket (4A20(2)).
            PATTTERN[0] = PATTTERN_RATE + PATTTERN_DIA;
            PATTTERN[1] = S1 + PATTTERN_NUM + PATTTERN[0] + S2;
            PATTTERN[2] = PATTTERN[1] + "[ ][0-9]+[0-9]*[/][0-9]+[0-9]*";
            // S3 is an optional bracket holding one number, a negative number or a pair: (2), (-2)
            // or (1-2).
            string S3 = "([(]([0-9]+[0-9]*)?([-])?[0-9]+[0-9]*[)])?";
            PATTTERN[3] = PATTTERN[1] + S3;
            // Shapes 4 and 6 join shape-1 items with '+', and shape 6 allows a bracket on each
            // item. Shapes 5 and 8 join such groups with at least one '/'. Because shape 1 is
            // tried first, shape 4 only receives text containing a '+'. Shape 6 only receives text
            // that also has a bracket.
            PATTTERN[4] = PATTTERN[1] + "([+]" + PATTTERN[1] + ")*";
            PATTTERN[5] = PATTTERN[4] + "([/]" + PATTTERN[4] + ")+";
            PATTTERN[6] = PATTTERN[1] + S3 + "([+]" + PATTTERN[1] + S3 + ")*";
            // Shape 7 is one shape-1 item, a space, then counts separated by '/', each with an
            // optional bracket, for example 6A25 4(2)/2.
            PATTTERN[7] = PATTTERN[1] + "[ ][0-9]+[0-9]*" + S3 + "([/][0-9]+[0-9]*" + S3 + ")*";
            PATTTERN[8] = PATTTERN[6] + "([/]" + PATTTERN[6] + ")+";

            // Shape 9 is the '@' spacing form, for example A8@100(4)/200(2)-3,1200. Shape 10
            // differs in its bracket and in a trailing +n. Text with a negative bracket, a -n
            // suffix or a ,n suffix therefore lands on 9, and text ending in +n lands on 10.
            PATTTERN[9] = "([0-9]+[0-9]*)?" + PATTTERN_RATE + PATTTERN_DIA+"[@][0-9]+[0-9]*([(]([-])?[0-9]+[0-9]*[)])?([/][0-9]+[0-9]*([(][0-9]+[0-9]*[)])?)?([-][0-9]+[0-9]*)?([,][0-9]+[0-9]*)?";

            PATTTERN[10] = "([0-9]+[0-9]*)?" + PATTTERN_RATE + PATTTERN_DIA + "[@][0-9]+[0-9]*([(][0-9]+[0-9]*[)])?([/][0-9]+[0-9]*([(][0-9]+[0-9]*[)])?)?([+][0-9]+[0-9]*)?";
            // Shape 11 is prefix, grade, diameter, '@' spacing, a '-' number and an optional
            // range, for example NA10@200-300[2-5]. Shape 13 joins such items with '+'.
            PATTTERN[11] = S1 + PATTTERN_RATE + PATTTERN_DIA + @"[@][0-9]+[0-9]*[-][0-9]+[0-9]*" + S2;
            // Shape 12 is count, grade, diameter and a '-' length, for example 4A20-1200.
            PATTTERN[12] = "[0-9]+[0-9]*" + PATTTERN_RATE + PATTTERN_DIA + "[-][0-9]+[0-9]*";
            PATTTERN[13] = PATTTERN[11] + "([+]" + PATTTERN[11] + ")*";
            // S9 is the '@' form without '/', ',' or '+' parts. A single S9 item already matches
            // shape 9, so shape 14 only receives two or more items joined by '/'.
            string S9 = "([0-9]+[0-9]*)?" + PATTTERN_RATE + PATTTERN_DIA + "[@][0-9]+[0-9]*([(][0-9]+[0-9]*[)])?([-][0-9]+[0-9]*)?";
            PATTTERN[14] = S9 + "([/]" + S9 + ")*";
            // Shape 15 is shape-6 items followed by a space and two counts, for example 2A20+3A18
            // 3/2. A single plain item with two counts is caught earlier by shape 2.
            PATTTERN[15] = PATTTERN[1] + S3 + "([+]" + PATTTERN[1] + S3 + ")*[ ][0-9]+[0-9]*[/][0-9]+[0-9]*";
            // Shape 16 is a lone '-'. Shape 17 is shape 7 without the leading count, shape 18 is a
            // plain number, and shape 19 joins shape-9 items with '+'.
            PATTTERN[16] = "-";
            PATTTERN[17] = PATTTERN[0] + "[ ][0-9]+[0-9]*" + S3 + "([/][0-9]+[0-9]*" + S3 + ")*";
            PATTTERN[18] = PATTTERN_NUM;

            PATTTERN[19] = PATTTERN[9] + "([+]" + PATTTERN[9] + ")*";
        }

        /// <summary>
        /// Returns the first parsed item, or a new clsTagJ when the text yields none. Each read
        /// parses the text again through TagJList.
        /// </summary>
        public clsTagJ TagJ 
        {
            get
            {
                clsTagJs temp = TagJList;
                if (temp.Count > 0)
                {
                    return temp[0];
                }
                else
                {
                    return new clsTagJ();
                }
            }
        }

        /// <summary>
        /// Builds a new list on every read. The style of the whole text chooses the split, GetTagJ
        /// reads each piece, and this property then sets the place fields. Style 16, unmatched text
        /// (-1) and any branch whose separators are missing all return an empty list.
        /// </summary>
        public clsTagJs TagJList 
        { 
            get 
            {
                clsTagJs reslut = new clsTagJs();

                int style = PattternStyle(m_TagStr);
                // These styles describe a single item, so the whole text is read directly.
                if (style == 0 || style == 1 || style == 3 || style == 9 || style == 10 || style == 11 || style == 12)
                {
                    reslut.Add(GetTagJ(m_TagStr));//基础类
                }
                else if (style == 2)
                {
                    string[] ss,ss1;
                    
                    ss=m_TagStr.Split(' ');
                    if (ss.Length > 1)
                    {
                        ss1 = ss[1].Split('/');
                        if (ss1.Length > 1)
                        {
                            // Two separate GetTagJ calls give two independent objects, because
                            // each gets its own Num and Loc. For example, "4A20 3/2" gives Num 3
                            // at Loc 1 and Num 2 at Loc 2, and only the second gets EndLevel 2.
                            clsTagJ tag1 = GetTagJ(ss[0]), tag2=GetTagJ(ss[0]);
                            tag1.Num = global::Project.clsPub.ToInt(ss1[0]);
                            tag1.Loc = 1;
                            reslut.Add(tag1);
                            tag2.Num = global::Project.clsPub.ToInt(ss1[1]);
                            tag2.Loc = 2;
                            tag2.EndLevel = 2;
                            reslut.Add(tag2);
                        }
                    }
                }
                else if (style == 4 || style == 6 || style == 13)
                {
                    string[] ss;
                    // Each '+' piece is a shape-1, shape-3 or shape-11 item. Index numbers them
                    // from 1 in written order.
                    ss = m_TagStr.Split('+');

                    for (int k = 0; k < ss.Length; k++)
                    {
                        clsTagJ tag = GetTagJ(ss[k]);
                        tag.Index = k + 1;
                        reslut.Add(tag);
                    }
                }
                else if (style == 5 || style == 8)
                {
                    string[] ss;
                    // Loc is the 1-based '/' group, Index is the 1-based place inside that group,
                    // and EndLevel is the number of groups. For example, "2A20+2A18/4A22" gives
                    // Loc 1 Index 1, Loc 1 Index 2 and Loc 2 Index 1, all with EndLevel 2.
                    ss = m_TagStr.Split('/');
                    for(int k1=0;k1<ss.Length;k1++)
                    {
                        string[] ss1= ss[k1].Split('+');    
                        for (int k = 0; k < ss1.Length; k++)
                        {
                            clsTagJ tag = GetTagJ(ss1[k]);
                            tag.Loc = k1 + 1;
                            tag.Index = k + 1;
                            tag.EndLevel = ss.Length;
                            reslut.Add(tag);
                        }
                    }
                }
                else if (style == 7 || style == 17)
                {
                    string[] ss;
                    // The text before the space is the item, read once per '/' count with Loc
                    // counting from 1. If the counts contain no '/', nothing is added.
                    ss = m_TagStr.Split(' ');

                    if (ss.Length > 1)
                    {
                        string[] ss1 = ss[1].Split('/');
                        if (ss1.Length > 1)
                        {
                            clsTagJ tag1 = GetTagJ(ss[0]);
                            tag1.Num = global::Project.clsPub.ToInt(ss1[0]);
                            tag1.Loc = 1;

                            // Only the first '(' in a count is read, and the text after it goes to
                            // NoMaoCount.
                            for (int k = 0; k < ss1[0].Length; k++)
                            {
                                if (ss1[0].Substring(k, 1) == "(")
                                {
                                    int i1=global::Project.clsPub.ToInt(ss1[0].Substring(k + 1));
                                    tag1.NoMaoCount = i1;
                                    break;
                                }
                            }
                            reslut.Add(tag1);
                            
                            for (int k1 = 1; k1 < ss1.Length; k1++)
                            {
                                clsTagJ tag = GetTagJ(ss[0]);
                                tag.Num = global::Project.clsPub.ToInt(ss1[k1]);
                                tag.Loc = k1 + 1;
                                // The first item keeps the EndLevel GetTagJ gave it. Each later
                                // item gets EndLevel equal to its own Loc, so with three counts
                                // these read 2 and 3.
                                tag.EndLevel = k1 + 1;
                                for (int k = 0; k < ss1[k1].Length; k++)
                                {
                                    if (ss1[k1].Substring(k, 1) == "(")
                                    {
                                        int i1 = global::Project.clsPub.ToInt(ss1[k1].Substring(k + 1));
                                        tag.NoMaoCount = i1;
                                        break;
                                    }
                                }
                                reslut.Add(tag);
                            }
                        }
                    }
                }
                else if (style == 14)
                {
                    string[] ss;
                    ss = m_TagStr.Split('/');
                    // Each '/' item is read on its own, with no Loc or Index set.
                    if (ss.Length > 1)
                    {
                        for (int k1 = 0; k1 < ss.Length; k1++)
                        {
                            clsTagJ tag = GetTagJ(ss[k1]);
                            reslut.Add(tag);
                        }
                    }
                }
                else if (style == 15)
                {
                    string[] ss;
                    ss = m_TagStr.Split(' ');

                    // Needs exactly one space, with the '+' items before it and two counts after
                    // it.
                    if (ss.Length == 2)
                    {
                        string[] ss1 = ss[0].Split('+');
                        for (int k = 0; k < ss1.Length; k++)
                        {
                            clsTagJ tag = GetTagJ(ss1[k]);
                            tag.Index = k + 1;
                            reslut.Add(tag);
                        }
                        string[] ss2 = ss[1].Split('/');
                        if (ss2.Length > 1)
                        {
                            // i1 is the count that fits the first row. Items fill it in order, and
                            // the item whose running total crosses i1 is split.
                            int i1 = global::Project.clsPub.ToInt(ss2[0]);
                            int i2 = global::Project.clsPub.ToInt(ss2[1]);

                            int i3 = 0,nineNum=-1,NineNum1=0;
                            for (int k = 0; k < reslut.Count; k++)
                            {
                                // i11 keeps the item's original count, because Num may be cut
                                // below while the running total i3 must add the full count.
                                int i11 = reslut[k].Num;
                                if (i3 + reslut[k].Num <= i1)
                                { 
                                    reslut[k].Loc = 1;
                                    reslut[k].EndLevel = 2;
                                }
                                else
                                {
                                    // For "2A20+3A18 3/2": 2A20 fits because its total of 2 is at
                                    // most 3. 3A18 overflows, so i12 = 1 stays at Loc 1 and the
                                    // remaining 2 go into NineNum1. Items after a full first row
                                    // get Loc 2.
                                    int i12 = i1 - i3;
                                    if (i12 > 0)
                                    {
                                        nineNum = k;
                                        NineNum1 = reslut[k].Num - i12;
                                        reslut[k].Num = i12;
                                        reslut[k].Loc = 1;
                                        reslut[k].EndLevel = 2;
                                    }
                                    else
                                    {
                                        reslut[k].Loc = 2;
                                        reslut[k].EndLevel = 2;
                                    }
                                }
                                i3 += i11;
                            }
                            // The remainder is inserted right after the split item as a clone at
                            // Loc 2. The example ends as 2A20 and 1A18 at Loc 1, then 2A18 at Loc
                            // 2.
                            if (nineNum >= 0 && NineNum1 > 0)//新增一组
                            {
                                clsTagJ tag = reslut[nineNum].Clone();
                                tag.Num = NineNum1;
                                tag.Loc = 2;
                                reslut.Instert(nineNum + 1, tag);
                            }
                        }
                    }
                }
                else if (style == 18)
                {
                    // A plain number gives a single item holding only the count.
                    clsTagJ tag = new clsTagJ();
                    tag.Num = global::Project.clsPub.ToInt(m_TagStr);
                    reslut.Add(tag);
                }
                else if (style == 19)
                {
                    string[] ss;
                    // Each '+' item is read as shape 9, with no Index set.
                    ss = m_TagStr.Split('+');

                    for (int k = 0; k < ss.Length; k++)
                    {
                        reslut.Add(GetTagJ(ss[k]));
                    }
                }
                return reslut; 
            } 
        }

        /// <summary>
        /// Reclassifies its own argument, so a piece gets more than TagClass only when it matches
        /// style 0, 1, 3, 9, 10, 11 or 12. Wherever Num is taken with int.Parse, the matched shape
        /// ensures digits come before the grade.
        /// </summary>
        private clsTagJ GetTagJ(string p_Tag)
        {
            int style = PattternStyle(p_Tag);
            clsTagJ tag = new clsTagJ();

            if (style == 0)
            {
                string dealstr = p_Tag;
                tag.Num = 0;
                // Style 0 has no count, so Num is 0; "A20" gives Rate "A".
                tag.Rate = dealstr[0].ToString();
                dealstr = dealstr.Substring(1);
                tag.Dia = global::Project.clsPub.ToDouble( dealstr );
                tag.TagClass = m_TagClass;
            }
            else if (style == 1)
            {
                string dealstr = p_Tag;
                // Leading letters (N and/or G in pattern 1) are taken as the bar kind before the
                // count is read.
                while (dealstr.Length > 0 && char.IsLetter(dealstr[0]))
                {
                    tag.JKind = dealstr[0].ToString();
                    dealstr = dealstr.Substring(1);
                }
                // With both prefixes, JKind ends as the last letter, so "NG4A20" keeps "G". The
                // digits before the grade become Num, for example 4.
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (!char.IsDigit(dealstr[k]))
                    {
                        tag.Num = int.Parse(dealstr.Substring(0, k));
                        dealstr = dealstr.Substring(k);
                        break;
                    }
                }
                tag.Rate = dealstr[0].ToString();
                dealstr = dealstr.Substring(1);
                tag.Dia = global::Project.clsPub.ToDouble(dealstr);
                
                // The number after '[' starts the range, and each '-' after it sets the end. If
                // the end is below the start, both are set to 0, so only a non-decreasing range is
                // kept.
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (dealstr[k].ToString() == "[")
                    {
                        int i = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                        if (i > 0) tag.Range_S = i;
                        
                        for (int k1 = k + 1; k1 < dealstr.Length; k1++)
                        {
                            if (dealstr[k1].ToString() == "-")
                            {
                                int i1 = global::Project.clsPub.ToInt(dealstr.Substring(k1 + 1));
                                if (i1 > 0) tag.Range_E = i1;
                            }
                        }
                        if (tag.Range_E < tag.Range_S)
                        {
                            tag.Range_S = 0;
                            tag.Range_E = 0;
                        }
                        break;
                    }
                }
                tag.TagClass = m_TagClass;
            }
            else if (style == 3)
            {
                string dealstr = p_Tag;
                while (dealstr.Length > 0 && char.IsLetter(dealstr[0]))
                {
                    tag.JKind = dealstr[0].ToString();
                    dealstr = dealstr.Substring(1);
                }
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (!char.IsDigit(dealstr[k]))
                    {
                        tag.Num = int.Parse(dealstr.Substring(0, k));
                        dealstr = dealstr.Substring(k);
                        break;
                    }
                }
                tag.Rate = dealstr[0].ToString();
                dealstr = dealstr.Substring(1);
                tag.Dia = global::Project.clsPub.ToDouble(dealstr);
                for (int k = 0; k < dealstr.Length; k++)
                {
                    // The number after '(' fills NoMaoCount and Style2. For a pair such as (1-2),
                    // Style1 takes the number after '(' and Style2 the number after '-'. In (-2)
                    // the '-' sits at index 0, which fails the > 0 test, so Style1 is not set.
                    if (dealstr.Substring(k, 1) == "(")
                    {
                        tag.NoMaoCount = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                        tag.Style2 = global::Project.clsPub.ToInt(dealstr.Substring(k+1));
                        for (int k1 = k; k1 < dealstr.Length; k1++)
                        {
                            if (dealstr.Substring(k1, 1) == ")")
                            {
                                string str1 = dealstr.Substring(k + 1, k1 - k - 1);
                                if (str1.IndexOf("-") > 0)
                                {
                                    tag.Style1 = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                                    tag.Style2 = global::Project.clsPub.ToInt(str1.Substring(str1.IndexOf("-")+1));
                                }
                            }
                        }
                        break;
                    }
                }
                tag.TagClass = m_TagClass;
            }
            else if (style == 9 || style ==10)
            {
                string dealstr = p_Tag;
                // The count is optional in shapes 9 and 10, so digits are read only when the text
                // starts with one.
                if (char.IsDigit(dealstr[0]))
                {
                    for (int k = 0; k < dealstr.Length; k++)
                    {
                        if (!char.IsDigit(dealstr[k]))
                        {
                            tag.Num = int.Parse(dealstr.Substring(0, k));
                            dealstr = dealstr.Substring(k);
                            break;
                        }
                    }
                }
                tag.Rate = dealstr[0].ToString();
                dealstr = dealstr.Substring(1);
                tag.Dia = global::Project.clsPub.ToDouble(dealstr);

                int index1 = dealstr.IndexOf("@");
                if (index1 >= 0)
                {
                    dealstr = dealstr.Substring(index1 + 1);
                    tag.JMSpace = global::Project.clsPub.ToInt(dealstr);
                    // FJMSpace starts equal to JMSpace, so text without '/' gives both the same
                    // spacing.
                    tag.FJMSpace = tag.JMSpace;

                    // S counts the brackets and '/' seen so far. The first '(' before any '/' goes
                    // to JMRamus and any later one to FJMRamus. So in "A8@100(4)/200(2)" the 4 is
                    // JMRamus and the 2 FJMRamus, and in "A8@100/200(2)" the 2 is FJMRamus.
                    int S = 0;
                    for (int k = 0; k < dealstr.Length; k++)
                    {
                        if (dealstr.Substring(k, 1) == "(")
                        {
                            if (S == 0)
                                tag.JMRamus = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                            else
                                tag.FJMRamus = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                            S++;
                        }
                        else if (dealstr.Substring(k, 1) == "/")
                        {
                            S++;
                            tag.FJMSpace = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                        }
                        else if (dealstr.Substring(k, 1) == "-")
                        {
                            int i = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                            // A '-' number from 1 to 50 becomes DelNum and one above 50 becomes
                            // Len, as in -3 and -1200; 0 sets neither. The scan does not skip
                            // brackets, so a '-' inside a bracket also passes through here.
                            if (i > 0 && i <= 50) tag.DelNum = i;
                            else if (i > 50)
                                tag.Len = i;
                        }
                        else if (dealstr.Substring(k, 1) == ",")
                        {
                            int i = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                            tag.NextLen = i;
                        }
                        else if (dealstr.Substring(k, 1) == "+")
                        {
                            // AddNum is set only for a positive number.
                            int i = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                            if (i > 0)
                                tag.AddNum = i;
                        }
                    }
                }
                tag.TagClass = m_TagClass;
            }

            else if (style == 11)
            {
                string dealstr = p_Tag;
                // Pattern 11 allows only N and/or G as the leading kind, so the grade follows
                // them.
                while (dealstr[0].ToString().ToUpper() == "G" || dealstr[0].ToString().ToUpper() == "N")
                {
                    tag.JKind = dealstr[0].ToString();
                    dealstr = dealstr.Substring(1);
                }
                tag.Rate = dealstr[0].ToString();
                dealstr = dealstr.Substring(1);
                tag.Num = 0;
                tag.Dia = global::Project.clsPub.ToDouble(dealstr);
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (dealstr.Substring(k, 1) == "@")
                    {
                        tag.JMSpace = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                    }
                    else if (dealstr.Substring(k, 1) == "-")
                    {
                        // Only the first "-" gives BHeight; a "-" inside the range is left to the
                        // range reading below.
                        tag.BHeight = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                        break;
                    }
                }

                // The range is read as in style 1. Its '-' search starts after '[', so the BHeight
                // '-' is not seen.
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (dealstr[k].ToString() == "[")
                    {
                        int i = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                        if (i > 0) tag.Range_S = i;

                        for (int k1 = k + 1; k1 < dealstr.Length; k1++)
                        {
                            if (dealstr[k1].ToString() == "-")
                            {
                                int i1 = global::Project.clsPub.ToInt(dealstr.Substring(k1 + 1));
                                if (i1 > 0) tag.Range_E = i1;
                            }
                        }
                        if (tag.Range_E < tag.Range_S)
                        {
                            tag.Range_S = 0;
                            tag.Range_E = 0;
                        }
                        break;
                    }
                }
                tag.TagClass = m_TagClass;
            }
            else if (style==12)
            {
                string dealstr = p_Tag;
                if (dealstr.Length > 0 && char.IsLetter(dealstr[0]))
                {
                    tag.JKind = dealstr[0].ToString();
                    dealstr = dealstr.Substring(1);
                }
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (!char.IsDigit(dealstr[k]))
                    {
                        tag.Num = int.Parse(dealstr.Substring(0, k));
                        dealstr = dealstr.Substring(k);
                        break;
                    }
                }
                tag.Rate = dealstr[0].ToString();
                dealstr = dealstr.Substring(1);
                tag.Dia = global::Project.clsPub.ToDouble(dealstr);
                // Len is the number after the first '-'. For example, "4A20-1200" gives Num 4,
                // Rate "A" and Len read from "1200".
                for (int k = 0; k < dealstr.Length; k++)
                {
                    if (dealstr.Substring(k, 1) == "-")
                    {
                        tag.Len = global::Project.clsPub.ToInt(dealstr.Substring(k + 1));
                        break;
                    }
                }
                tag.TagClass = m_TagClass;
            }
            else
                tag.TagClass = m_TagClass;

            return tag;
        }

        /// <summary>
        /// Wraps the text and each shape in '#', so a match must cover the whole text, since no
        /// shape contains '#'. Case is ignored. Shapes are tried from index 0, the first success is
        /// returned, and -1 means none matched.
        /// </summary>
        public int PattternStyle(string p_Tag)
        {
            for (int k = 0; k < PATTTERN.Length; k++)
            {
                Regex regx = new Regex("#" + PATTTERN[k] + "#", RegexOptions.IgnoreCase);
                if (regx.IsMatch("#" + p_Tag + "#"))
                {
                    return k;
                }
            }
            return -1;
        }

        /// <summary>
        /// Tests the stored m_TagStr against the shapes with the same '#' wrapping, returning true
        /// on the first match.
        /// </summary>
        public bool isValidate(string p_Tag)
        {
            for (int k = 0; k < PATTTERN.Length; k++)
            {
                Regex regx = new Regex("#" + PATTTERN[k] + "#", RegexOptions.IgnoreCase);
                if (regx.IsMatch("#" + m_TagStr + "#"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
