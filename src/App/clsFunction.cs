/*
 * Loads code pairs from an XML file under the application path into a shared static list, then
 * translates codes in either direction and rewrites strings with them. IniRateInfo must run after
 * AppPath is set and before any lookup, since every other method reads only the list it fills.
 * Lookups that find no match return their input unchanged, so an empty or unloaded list makes
 * every translation a no-op.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace App
{
    public class clsFunction
    {
        /// <summary>
        /// Joined to the relative file path with no separator, so it must end with a backslash.
        /// </summary>
        private static string m_appPath = "";
        public static string AppPath
        {
            set { m_appPath = value; }
            get { return m_appPath; }
        }
        private static ArrayList m_RateLst = new ArrayList();

        /// <summary>
        /// Rebuilds the list from scratch on each call; if the file is missing, the list is left
        /// empty.
        /// </summary>
        public static void IniRateInfo()
        {
            m_RateLst = new ArrayList();
            string filePath = m_appPath + @"System\Code.XML"; 
            if (File.Exists(filePath))
            { 
                XmlDocument p_xmlDoc = new XmlDocument();
                // Stops the XML loader from resolving external resources referenced by the file.
                p_xmlDoc.XmlResolver = null;
                p_xmlDoc.Load(filePath);
                XmlElement p_root = p_xmlDoc.DocumentElement;
                // Every child must be an element with Code, Value and Kind attributes, and Kind
                // must be an integer.
                foreach (XmlNode p_node in p_root.ChildNodes)
                {
                    XmlElement p_el = (XmlElement)p_node;
                    clsRate p_rate=new clsRate();
                    p_rate.OldRate = p_el.Attributes["Code"].InnerText;
                    p_rate.WithRate = p_el.Attributes["Value"].InnerText;
                    p_rate.Kind = int.Parse(p_el.Attributes["Kind"].InnerText);
                    m_RateLst.Add(p_rate);
                }
            }
        }
        /// <summary>
        /// Returns the first Kind 1 entry's code whose value equals the upper-cased input, or the
        /// input as given if none matches.
        /// </summary>
        public static string GetOldRate(string p_withRate)
        {
            string p_oldRate=p_withRate;
            for (int i = 0; i < m_RateLst.Count; i++)
            {
                clsRate p_rate = (clsRate)m_RateLst[i];
                if (p_rate.WithRate == p_withRate.ToUpper() && p_rate.Kind == 1)
                {
                    p_oldRate = p_rate.OldRate;
                    break;
                }
            }
            return p_oldRate;
        }
        
        /// <summary>
        /// Mirror of GetOldRate: finds the value of the first Kind 1 entry whose code equals the
        /// upper-cased input.
        /// </summary>
        public static string GetWithRate(string p_oldRate)
        {
            string p_withRate = p_oldRate;
            for (int i = 0; i < m_RateLst.Count; i++)
            {
                clsRate p_rate = (clsRate)m_RateLst[i];
                if (p_rate.OldRate == p_oldRate.ToUpper() && p_rate.Kind == 1)
                {
                    p_withRate = p_rate.WithRate;
                    break;
                }
            }
            return p_withRate;
        }
        /// <summary>
        /// Scans left to right and swaps each recognised code for its value, checking entries of
        /// any Kind, case-sensitively.
        /// </summary>
        public static string GetStringBySwapRate(string p_str)
        {
            string p_newStr = "";
            for (int i = 0; i < p_str.Length; i++)
            {
                string p_currOld = p_str.Substring(i, 1);
                // A "*" followed by another character is tried as a two-character code such as
                // "*A"; if that pair is not a code, only the "*" is kept and the next character is
                // handled on its own.
                if (p_currOld == "*" && p_str.Length > (i + 1))
                    p_currOld = p_str.Substring(i, 2);
                string p_currNew = p_str.Substring(i, 1);
                for (int j = 0; j < m_RateLst.Count; j++)
                {
                    clsRate p_rate = (clsRate)m_RateLst[j];
                    if (p_currOld == p_rate.OldRate)
                    {
                        // Codes are read from the original p_str and each is rewritten once.
                        p_currNew = p_rate.WithRate;
                        // Skips the second character of a matched two-character code.
                        i += p_currOld.Length - 1;
                        break;
                    }
                }
                p_newStr += p_currNew;
            }
            return p_newStr;
        }
        /// <summary>
        /// Maps the input's code to 1 to 4 for A, B, C and L, else 0; e.g. with an entry of Code
        /// "A", Value "X", Kind 1, "x" becomes "X", then "A", giving 1.
        /// </summary>
        public static int GetJRate(string p_Rate)
        {
            if (GetOldRate(p_Rate.ToUpper()) == "A")
                return 1;
            else if (GetOldRate(p_Rate.ToUpper()) == "B")
                return 2;
            else if (GetOldRate(p_Rate.ToUpper()) == "C")
                return 3;
            else if (GetOldRate(p_Rate.ToUpper()) == "L")
                return 4;
            else
                return 0;
        }
    }
}
