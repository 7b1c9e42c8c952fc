/*
 * Reads welding kinds from WeldingKind.XML in the System folder under clsPub.Path. Each child
 * element of the root carries a WeldingKind attribute, and for the length lookup a WeldingLen
 * attribute. Every method loads the file again on each call, so nothing is kept between calls and
 * edits to the file show at once. When the file is missing, each method returns an empty string.
 */
using Project; //默认提供
using System; //默认提供
using System.Collections.Generic; //默认提供
using System.Windows.Forms; //默认提供
using System.Xml;
using System.IO;

namespace PE.Config
{
    public class clsWeldingKind
    {
        public clsWeldingKind()
        {
        }

        /// <summary>
        /// Joins the WeldingKind attribute of every child in file order, each followed by "|", so
        /// two kinds A and B give "A|B|".
        /// </summary>
        public override string ToString()
        {
            var strRet = "";
            string path = clsPub.Path + "System\\WeldingKind.XML";
            if (File.Exists(path))
            {
                XmlDocument xml = new XmlDocument();
                // Clearing the resolver keeps Load from fetching external resources the document
                // refers to.
                xml.XmlResolver = null;
                xml.Load(path);
                XmlElement element = xml.DocumentElement;
                foreach (XmlElement var in element.ChildNodes)
                {
                    strRet = strRet + var.Attributes["WeldingKind"].InnerText + "|";
                }
            }
            return strRet;
        }

        public string GetWeldingLen(string p_weldingKind)
        {
            string strRet = "";
            string path = clsPub.Path + "System\\WeldingKind.XML";
            if (File.Exists(path))
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(path);
                XmlElement element = xml.DocumentElement;
                foreach (XmlElement var in element.ChildNodes)
                {
                    // The comparison is exact and case-sensitive, and the first matching child
                    // wins.
                    if (var.Attributes["WeldingKind"].InnerText == p_weldingKind)
                        return var.Attributes["WeldingLen"].InnerText;
                }
            }
            return strRet;
        }

        public string GetWeldingKind(int p_index)
        {
            string strRet = "";
            string path = clsPub.Path + "System\\WeldingKind.XML";
            if (File.Exists(path))
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(path);
                XmlElement element = xml.DocumentElement;
                int Temp = 0;
                foreach (XmlElement var in element.ChildNodes)
                {
                    // Counting starts at 1, so p_index 1 selects the first child, while 0,
                    // negatives or values past the last child return "".
                    Temp++;
                    if (Temp == p_index)
                    {
                        strRet = var.Attributes["WeldingKind"].InnerText;
                        break;
                    }
                }
            }
            return strRet;
        }
    }
}
