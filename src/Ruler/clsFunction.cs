/*
 * Looks up reinforcement anchorage and lap lengths in XML tables chosen by drawing standard, and
 * gives concrete cover thickness and a main-bar length from fixed rules or an XML table. DaJLen
 * builds on the coefficient overload of MaoGuLen, which wraps the table lookup. Both return text
 * formulas such as "30*d", optionally prefixed by a coefficient and "*". The table is read first
 * from the caller's working path and then from the folder in the static PATH, so PATH must be set
 * before that fallback is needed.
 */
using System;
using App;
using Misavan.Fun;

namespace Ruler
{
    public class clsFunction
    {
        /// <summary>
        /// Base folder for the fallback tables; it is joined directly to "System\\", so it needs a
        /// trailing separator.
        /// </summary>
        public static string PATH;
        #region 公用函数
       
        //锚固长度
        public static string MaoGuLen(string p_JRate, string p_Concrete, string p_Rate, double p_Dia, string p_standard, string p_defaultPath,string p_CoeMao)
        {
            // The coefficient is applied only for the "图集03G101" standard, and only when it is
            // non-empty and not numerically 1. For example, "1.1" with a lookup result of "34*d"
            // gives "1.1*34*d".
            string reVal = MaoGuLen(p_JRate, p_Concrete, p_Rate, p_Dia, p_standard, p_defaultPath);
            if (p_standard == "图集03G101" && p_CoeMao != "" && Mach.ToDouble(p_CoeMao) != 1) reVal = p_CoeMao + "*" + reVal;
            return reVal;
        }
        //锚固长度
        public static string MaoGuLen(string p_JRate, string p_Concrete, string p_Rate, double p_Dia, string p_standard, string p_defaultPath)
        {
            // An empty concrete grade short-circuits to an empty string, which DaJLen turns into
            // "0". When a grade is given but no table or row matches, the default "30*d" is
            // returned.
            if (p_Concrete == "") return "";
            string reVal = "30*d";
            string tzm = "";
            // tzm is the digit searched for in a row's JRate attribute. An unrecognised seismic
            // text leaves it empty, and IndexOf with an empty string returns 0, so every row then
            // passes the seismic test.
            if (p_JRate == "一级抗震") tzm = "1";
            if (p_JRate == "二级抗震") tzm = "2";
            if (p_JRate == "三级抗震") tzm = "3";
            if (p_JRate == "四级抗震") tzm = "4";
            if (p_JRate == "非抗震") tzm = "0";
            //首先用工作路径下的
            string xmlpath = p_defaultPath + "Mao" + p_standard.Substring(2) + ".xml";
            if (!System.IO.File.Exists(xmlpath))//如果不存在就用模块下的
                xmlpath = PATH + "System\\Mao" + p_standard.Substring(2) + ".xml";
            if (System.IO.File.Exists(xmlpath))
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(xmlpath);
                System.Xml.XmlElement xmlRoot = xmlDoc.DocumentElement;
                int xuhao = 0;
                // Rows are matched against the converted rate, and the row's Rate attribute is
                // upper-cased before the comparison. Rows are tested in document order, and the
                // first row that passes every test supplies the result.
                string strRateOld = App.clsFunction.GetOldRate(p_Rate);
                foreach (System.Xml.XmlElement xmlNode in xmlRoot.ChildNodes)
                {
                    xuhao++;
                    if (strRateOld == xmlNode.Attributes["Rate"].InnerText.ToUpper())//钢筋级别
                    {
                        string JRate = xmlNode.Attributes["JRate"].InnerText;
                        if (JRate.IndexOf(tzm, 0) >= 0)//抗震等级
                        {
                            string dia = xmlNode.Attributes["Dia"].InnerText;
                            double lsDia = 0;
                            bool p_isEq = false;
                            // An empty Dia attribute matches any diameter. "≤N" and ">N" compare
                            // p_Dia against N. A leading digit requires exact equality, and any
                            // other first character makes the row never match.
                            if (dia == "")//直径
                            {
                                p_isEq = true;
                            }
                            else
                            {
                                if (dia.Substring(0, 1) == "≤")
                                {
                                    lsDia = double.Parse(dia.Substring(1));
                                    if (p_Dia <= lsDia) p_isEq = true;
                                }
                                else if (dia.Substring(0, 1) == ">")
                                {
                                    lsDia = double.Parse(dia.Substring(1));
                                    if (p_Dia > lsDia) p_isEq = true;
                                }
                                else if (IsNumber(dia.Substring(0, 1)))
                                {
                                    lsDia = double.Parse(dia);
                                    if (p_Dia == lsDia) p_isEq = true;
                                }
                            }
                            if (p_isEq)
                            {
                                string strBH = xmlNode.Attributes["BH"].InnerText;
                                int bltzm = 0;
                                int H0 = 0;
                                int sJS = 0;//数位
                                // Tries each suffix of the concrete grade in turn and keeps the
                                // first one that Mach.ToInt converts to a positive value. If none
                                // does, H0 stays 0, and only "<" rows can then match.
                                while (sJS < p_Concrete.Length)//截取混凝土标号中的数字
                                {
                                    if (Mach.ToInt(p_Concrete.Substring(sJS)) > 0)
                                    {
                                        H0 = Mach.ToInt(p_Concrete.Substring(sJS));
                                        break;
                                    }
                                    sJS++;
                                }
                                // For "≥" and "<" rows, Substring(2) skips the operator and one
                                // more character, so "≥C30" yields 30. For "C" rows, only the
                                // letter is skipped.
                                if (strBH.Substring(0, 1) == "≥")
                                {
                                    bltzm = int.Parse(strBH.Substring(2));
                                    if (H0 >= bltzm)
                                    {
                                        reVal = xmlNode.Attributes["Mao"].InnerText;
                                        break;
                                    }
                                }
                                else if (strBH.Substring(0, 1) == "<")
                                {
                                    bltzm = int.Parse(strBH.Substring(2));
                                    if (H0 < bltzm)
                                    {
                                        reVal = xmlNode.Attributes["Mao"].InnerText;
                                        break;
                                    }
                                }
                                else if (strBH.Substring(0, 1) == "C")
                                {
                                    // Requires an exact grade match: with H0 of 30, a row with BH
                                    // "C30" matches and one with "C35" does not. Because of the
                                    // break, this row wins only if no earlier row has already
                                    // matched.
                                    bltzm = int.Parse(strBH.Substring(1));
                                    if (H0 == bltzm)
                                    {
                                        reVal = xmlNode.Attributes["Mao"].InnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return reVal;
        }
        //搭接长度
        public static string DaJLen(string p_JRate, string p_Concrete, string p_Rate, double p_Dia, string p_standard, string p_defaultPath,string p_CoeMao,string p_CoeDaJ)
        {
            // Under this standard, the lap length is derived from the non-seismic anchorage value.
            // The overload called applies its coefficient only for "图集03G101", so p_CoeMao has no
            // effect here, and neither does p_CoeDaJ.
            if (p_standard == "图集00G101")
            {
                string strMao = MaoGuLen("非抗震", p_Concrete, p_Rate, p_Dia, p_standard, p_defaultPath, p_CoeMao);
                if (strMao == "") return "0";
                int DaJMao = Mach.ToInt(strMao);
                if (p_JRate == "一级抗震"||p_JRate=="二级抗震")
                {
                    // Seismic grades one and two add 5 after scaling by 1.2. For example, an
                    // anchorage of 35 gives 1.2*35+5 = 47, while the other grades give 42.
                    DaJMao = (int)Math.Round(1.2 * DaJMao + 5, 0);
                }
                else if (p_JRate == "三级抗震"||p_JRate=="四级抗震")
                {
                    DaJMao = (int)Math.Round(1.2 * DaJMao, 0);
                }
                else
                {
                    DaJMao = (int)Math.Round(1.2 * DaJMao, 0);
                }
                return DaJMao.ToString() + "*d";
            }
            else
            {
                string strMao = MaoGuLen(p_JRate, p_Concrete, p_Rate, p_Dia, p_standard, p_defaultPath, p_CoeMao);
                if (strMao == "") return "0";
                // The lap coefficient is prefixed in front of the anchorage formula, including any
                // anchorage coefficient already present. For example, "1.4" with "1.1*34*d" gives
                // "1.4*1.1*34*d".
                if (p_CoeDaJ != "1" && p_CoeDaJ != ""&&Mach.ToDouble(p_CoeDaJ)!=1) return p_CoeDaJ + "*" + strMao;
                else return strMao;
            }
        }
        #endregion

        #region 构件间距及墙边距
        //保护层相关参数
        public static int GetBHC(string p_Concrete, string p_Circs, string p_PartsKind)
        {
            // Cover is chosen by part kind ("柱", "梁", and "板" or "墙"), then by environment, then
            // by concrete grade. Grades are compared as exact strings, so grades such as "C50"
            // take each branch's final return.
            if (p_PartsKind == "柱")
            {
                if (p_Circs == "室内正常环境")
                {
                    return 30;
                }
                else if (p_Circs == "露天或室内高湿度环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 45;
                    if (p_Concrete == "C25" || p_Concrete == "C30") return 35;
                    return 30;
                }
                else if (p_Circs == "一类环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    // In this environment, every grade gives the same column cover of 30.
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 30;
                    return 30;
                }
                else if (p_Circs == "二类环境a")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 30;
                    return 30;
                }
                else if (p_Circs == "二类环境b")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 35;
                    return 30;
                }
                else if (p_Circs == "三类环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 40;
                    return 35;
                }
            }
            else if (p_PartsKind == "梁")
            {
                if (p_Circs == "室内正常环境")
                {
                    return 25;
                }
                else if (p_Circs == "露天或室内高湿度环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 45;
                    if (p_Concrete == "C25" || p_Concrete == "C30") return 35;
                    return 25;
                }
                else if (p_Circs == "一类环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 25;
                    return 25;
                }
                else if (p_Circs == "二类环境a")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 30;
                    return 30;
                }
                else if (p_Circs == "二类环境b")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 35;
                    return 30;
                }
                else if (p_Circs == "三类环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 40;
                    return 35;
                }
            }
            else if (p_PartsKind == "板" || p_PartsKind == "墙")
            {
                if (p_Circs == "室内正常环境")
                {
                    return 15;
                }
                else if (p_Circs == "露天或室内高湿度环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 35;
                    if (p_Concrete == "C25" || p_Concrete == "C30") return 25;
                    return 15;
                }
                else if (p_Circs == "一类环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 20;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 15;
                    return 15;
                }
                else if (p_Circs == "二类环境a")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 20;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 20;
                    return 20;
                }
                else if (p_Circs == "二类环境b")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 25;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 25;
                    return 20;
                }
                else if (p_Circs == "三类环境")
                {
                    if (p_Concrete == "C15" || p_Concrete == "C20") return 30;
                    if (p_Concrete == "C25" || p_Concrete == "C30" || p_Concrete == "C35" || p_Concrete == "C40" || p_Concrete == "C45") return 30;
                    return 25;
                }
            }
            // Reached for an unknown part kind, or for a known kind whose environment text matches
            // none of the listed cases.
            return 25;
        }
        //获取主筋L
        public static int GetZJMLen(int p_H0, int p_Bc)
        {
            // The result is the largest of H0/6 (integer division), p_Bc and 500. For example, H0
            // 4200 and Bc 500 give 700, while H0 2400 and Bc 450 give 500.
            int lztm = p_H0 / 6;
            if (lztm < p_Bc) lztm = p_Bc;
            if (lztm < 500) lztm = 500;
            return lztm;
        }

        //获取主筋L
        public static int GetZJMLen(string p_fileName,int p_H0, int p_Bc)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(p_fileName);
            System.Xml.XmlElement xmlRoot = xmlDoc.DocumentElement;
            // Searches outer nodes whose Name equals p_H0 and, within them, inner nodes whose Name
            // equals p_Bc. Several outer nodes with the same name are all searched before giving
            // up. A Value that is not an integer makes int.Parse throw.
            foreach (System.Xml.XmlElement node in xmlRoot.ChildNodes)
            {
                if (node.Attributes["Name"].InnerText == p_H0.ToString())
                {
                    foreach (System.Xml.XmlElement node1 in node.ChildNodes)
                    {
                        if (node1.Attributes["Name"].InnerText == p_Bc.ToString())
                        {
                            return int.Parse(node1.Attributes["Value"].InnerText);
                        }
                    }
                }
            }
            // Without a table entry for this pair, the length falls back to the formula above.
            return GetZJMLen(p_H0, p_Bc);
        }
        #endregion

        //是否数字
        public static bool IsNumber(string p_str)
        {
            // Returns true when the argument occurs anywhere in the digit string. MaoGuLen passes
            // a single character, so there it tests for one decimal digit.
            string strNum = "1234567890";
            if (strNum.IndexOf(p_str) >= 0) return true;
            else return false;
        }
    }
}
