/*
 * Static helpers for quantity calculation. Several read XML files under the System folder of
 * clsPub.Path (part settings, units, material names, connection details, method directories) and
 * flatten them into strings delimited by '|' and ','. GetWorkNumSetupStr builds the records that
 * GetWorkNumSetupShortStr condenses. Another group parses cross-path strings of '/'-separated
 * pieces with an optional "*count" into summed lengths or node counts. The rest build and merge
 * formula strings on clsMatePackage objects or do small geometric sums, and GetCaleThisFloor reads
 * the shared clsPub.m_AnalyzFloors list.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Xml;
using System.Security.Cryptography;

 

namespace Project
{
    /// <summary>
    /// clsCaleWorkNum 的摘要说明。
    /// </summary>
    public class clsCaleWorkNum
    {
        public clsCaleWorkNum()
        {
        }
        /// <summary>
        /// 是否钢筋标记的符号
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static bool IsTagSign(string p_str)
        {
            bool blnReturn = false;
            // "K" and "G" match in either case, "-" only as is; a null p_str throws on ToUpper.
            if (p_str.ToUpper() == "K" || p_str == "-" || p_str.ToUpper() == "G")
            {
                blnReturn = true;
            }
            return blnReturn;
        }
        /// <summary>
        /// 得到构件工程量设置
        /// </summary>
        /// <param name="p_partsName">项目构件名称(柱构件或梁构件）</param>
        /// <returns></returns>
        public static string GetWorkNumSetupStr( string p_partsName)
        {
            string strReturn="";
            // Unlike GetMateUnitStr, this method makes no existence check, so doc.Load throws when
            // the file is absent.
            string strConfigFile=Project.clsPub.Path+"System\\PartsWorkNum.XML";
            
            XmlDocument doc = new XmlDocument();
            doc.Load(strConfigFile);
            XmlElement rootEle=doc.DocumentElement;
            foreach(object obj in rootEle.ChildNodes)
            {
                XmlElement ele=(XmlElement)obj;
                string strName=ele.Attributes["Name"].InnerText;
                // This is a substring match, and the break below ends the search, so only the
                // first top-level element whose Name contains p_partsName is used; an empty
                // p_partsName matches the first element.
                if(strName.IndexOf(p_partsName)>=0)
                {
                    foreach(object obj2 in ele.ChildNodes)
                    {
                        string strG = "";
                        XmlElement e=(XmlElement)obj2;
                        // Each child element becomes one record; every child node must be an
                        // element with Code, Name, Unit and Part attributes, or the cast or
                        // attribute read fails.
                        strG = strG + e.Attributes["Code"].InnerText+"|";
                        strG = strG + e.Attributes["Name"].InnerText+"|";
                        strG = strG + e.Attributes["Unit"].InnerText+"|";
                        string strDE="";
                        string strKind="";
                        foreach(object obj3 in e.ChildNodes)
                        {
                            XmlElement e2=(XmlElement)obj3;
                            // Only the first WithDE detail and the first CaleKind detail are kept;
                            // later ones are ignored.
                            if(strDE=="" && e2.Attributes["Name"].InnerText=="WithDE")
                                strDE = e2.Attributes["DE"].InnerText;
                            else if(strKind=="" && e2.Attributes["Name"].InnerText=="CaleKind")
                                strKind = e2.Attributes["Kind"].InnerText;
                        }
                        // A Kind starting with "#" and longer than one character gives
                        // Code|Name|Unit|DE|是|...|Part|1|Kind| with a trailing '|'. Other kinds
                        // give Code|Name|Unit|DE|flag|Kind|Part, where the flag is 否 only for
                        // Enable="N". Field 4 is the enable flag in both shapes.
                        if(strKind.Length>1 && strKind.Substring(0,1)=="#")
                        {
                            strG = strG + strDE + "|是|...|" + e.Attributes["Part"].InnerText + "|1|" + strKind + "|";
                        }
                        else
                        {
                            string strEnable="是|";
                            if(e.Attributes["Enable"]!=null)
                            {
                                if(e.Attributes["Enable"].InnerText=="N")
                                    strEnable="否|";
                            }
                            strG = strG + strDE + "|" + strEnable + strKind + "|" + e.Attributes["Part"].InnerText;
                        }
                        // Every record, the last included, is followed by ',', so a non-empty
                        // result ends in a comma; no matching element returns "".
                        strReturn = strReturn + strG + ",";
                    }
                    break;
                }
            }
            return strReturn;
        }
        /// <summary>
        /// 对构件工程量设置进行简化
        /// </summary>
        /// <param name="p_longStr"></param>
        /// <returns></returns>
        public static string GetWorkNumSetupShortStr(string p_longStr)
        {
            string str = "";
            string strLong = p_longStr;
            string[] strList = strLong.Split(new char[]{','});
            // Stops before the last piece because the comma-terminated input from
            // GetWorkNumSetupStr leaves an empty tail after its final comma.
            for(int i=0;i<strList.Length-1;i++)
            {
                string strG=strList[i];
                string[] str1 = strG.Split(new char[]{'|'});
                // One record with fewer than five fields makes the whole result "", not just that
                // record.
                if(str1.Length<5)
                    return "";
                // Field 4 holds the enable flag, so "A|Col|m3|D1|否|K|P," becomes "Col×".
                if(str1[4]=="是")
                    str += str1[1] + "√";
                else
                    str += str1[1] + "×";
            }
            return str;
        }
        /// <summary>
        /// 处理当前计算项中所有构件和材料的设置公式
        /// </summary>
        /// <param name="p_WorkNumPackage"></param>
        /// <param name="p_caleIndex"></param>
        public static void CaleOtherWorkNum( PE.WorkNum.clsWorkNumPackage p_WorkNumPackage, int p_caleIndex)
        {
            PE.WorkNum.clsWorkNumPackage wp = p_WorkNumPackage;
            // mp is the package at p_caleIndex, which receives the formula built at the end.
            PE.WorkNum.clsMatePackage mp = wp.GetMatePackage(p_caleIndex);
            //把当前计算项的参数加到参数队列
            ArrayList arrPara = new ArrayList();
            // The parameter list starts with the package's WorkNumPara entries as Code and value
            // pairs.
            for(int i=0;i<p_WorkNumPackage.WorkNumPara.Count;i++)
            {
                PE.Para.clsBasePara bp = new PE.Para.clsBasePara();
                bp.Name = p_WorkNumPackage.WorkNumPara[i].Code;
                bp.Value = p_WorkNumPackage.WorkNumPara[i].Value.ToString();
                arrPara.Add(bp);
            }
            // Every package, the one at p_caleIndex included, is recalculated and its WorkNum
            // folded in under its Code, so the target's own quantity before the new formula is
            // among the parameters.
            for(int j=0;j<wp.MateCount;j++)
            {
                PE.Para.clsBasePara bp = new PE.Para.clsBasePara();
                //处理构件
                wp.GetMatePackage(j).CaleWorkNum();
                int blnIs = 0;
                string strCode = wp.GetMatePackage(j).Code;
                // Adds to every existing entry with the same name, not only the first; entry X="2"
                // and a package X with WorkNum 3.5 become X="5.5", and no new entry is added.
                for(int k=0;k<arrPara.Count;k++)
                {
                    PE.Para.clsBasePara p = (PE.Para.clsBasePara)arrPara[k];
                    if(p.Name != strCode)
                        continue;
                    double num = clsPub.ToDouble( p.Value ) + wp.GetMatePackage(j).WorkNum;
                    p.Value = num.ToString();
                    blnIs = 1;
                }
                if(blnIs==1)
                    continue;
                bp.Name = wp.GetMatePackage(j).Code;
                bp.Value = wp.GetMatePackage(j).WorkNum.ToString();
                arrPara.Add(bp);
            }
            // The merged parameters and the target's CaleKind become one formula string, which is
            // added with an empty note before the target is recalculated with it.
            string wffs = clsPub.GetWffsBySwapPara( arrPara, mp.CaleKind );
            mp.AddWffs( new PE.WorkNum.clsWffs( wffs, "" ) );
            mp.CaleWorkNum();
        }
        /// <summary>
        /// 取得材料所有单位字符串
        /// </summary>
        /// <returns></returns>
        public static string GetMateUnitStr()
        {
            string strReturn = "";
            string strConfigFile=Project.clsPub.Path+"System\\Unit.xml";
            // Returns "" when the file is missing.
            if(!System.IO.File.Exists(strConfigFile))
                return "";
            XmlDocument doc = new XmlDocument();
            doc.Load(strConfigFile);
            // Reads the children of the document's first node; each must be an element with a Name
            // attribute, and every Name is prefixed with '|', so "m" and "t" give "|m|t".
            foreach(object obj2 in doc.ChildNodes[0].ChildNodes)
                {
                    XmlElement e=(XmlElement)obj2;
                if(strReturn=="")
                    strReturn = "|" + e.Attributes["Name"].InnerText;
                else
                    strReturn += "|" + e.Attributes["Name"].InnerText;
            }
            return strReturn;
        }
        /// <summary>
        /// 取得材料所有简称字符串
        /// </summary>
        /// <returns></returns>
        public static string GetMateNameStr()
        {
            string strReturn = "";
            // Same layout and output shape as GetMateUnitStr, read from MateNameList.xml.
            string strConfigFile=Project.clsPub.Path+"System\\MateNameList.xml";
            if(!System.IO.File.Exists(strConfigFile))
                return "";
            XmlDocument doc = new XmlDocument();
            doc.Load(strConfigFile);
            foreach(object obj2 in doc.ChildNodes[0].ChildNodes)
                {
                    XmlElement e=(XmlElement)obj2;
                if(strReturn=="")
                    strReturn = "|" + e.Attributes["Name"].InnerText;
                else
                    strReturn += "|" + e.Attributes["Name"].InnerText;
            }
            return strReturn;
        }
        /// <summary>
        /// 判断这个串是否是变量公式
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <returns></returns>
        public static bool IsParaWffs(string p_wffs)
        {
            bool blnReturn = false;
            // The '=' must come after position 0, so "=5" is rejected. Only the text before the
            // first '=' and the text between the first and second are checked: "a=b=c" is true and
            // "a= " is false.
            if(p_wffs.IndexOf("=")>0)
            {
                string[] strList = p_wffs.Split('=');
                string strName = strList[0].Trim();
                string strReMark = strList[1].Trim();
                if( strName.Length>0 && strReMark.Length > 0)
                    blnReturn = true;
            }
            return blnReturn;
        }
        /// <summary>
        /// 计算单位构件路径:所有横笔的长度(注意要加)
        /// 范例：/9*3+150 则返回4.3
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public static double GetCrossLen(string p_Cross)
        {
            if(p_Cross=="")
                return 0;
            // Each '/' piece with exactly one '*' is read as length*count, and any other piece
            // counts once. A leading K, G or '-' on the length is dropped before parsing, so
            // "1500/K200*3" sums 1500+600 to 2.1 and a '-' length adds its size. Lengths are
            // summed as integers and divided by 1000.0 at the end.
            string[] strList = p_Cross.Split('/');
            int intReturn = 0;
            for(int i=0;i<strList.Length;i++)
            {
                string strG = strList[i];
                int num = 1;
                string[] strList2 = strList[i].Split('*');
                if(strList2.Length == 2)
                {
                    strG = strList2[0];//横笔
                    num = clsPub.ToInt(strList2[1]);//个数
                }
                int intLen = clsPub.ToInt(strG);//横笔长度
                if(strG.Length>0 && clsCaleWorkNum.IsTagSign(strG.Substring(0,1)))
                {
                    intLen = clsPub.ToInt(strG.Substring(1));
                }
                intReturn += intLen*num;
            }
            return intReturn/1000.0;
        }
        /// <summary>
        /// 计算单位构件路径:所有横笔的长度(注意要加)
        /// 范例：/9*3+150 则返回4300
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public static int GetCrossLen_Int(string p_Cross)
        {
            if(p_Cross=="")
                return 0;
            // Same parsing as GetCrossLen, but returns the integer sum without the division, so
            // "1500/K200*3" gives 2100.
            string[] strList = p_Cross.Split('/');
            int intReturn = 0;
            for(int i=0;i<strList.Length;i++)
            {
                string strG = strList[i];
                int num = 1;
                string[] strList2 = strList[i].Split('*');
                if(strList2.Length == 2)
                {
                    strG = strList2[0];//横笔
                    num = clsPub.ToInt(strList2[1]);//个数
                }
                int intLen = clsPub.ToInt(strG);//横笔长度
                if(strG.Length>0 && clsCaleWorkNum.IsTagSign(strG.Substring(0,1)))
                {
                    intLen = clsPub.ToInt(strG.Substring(1));
                }
                intReturn += intLen*num;
            }
            return intReturn;
        }
        /// <summary>
        /// 计算单位构件路径:只计算所有横笔正数的长度(注意要加)
        /// 范例：/9*3+150 则返回4.3
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public static double GetCrossLen_Plus(string p_Cross)
        {
            if(p_Cross=="")
                return 0;
            string[] strList = p_Cross.Split('/');
            int intReturn = 0;
            for(int i=0;i<strList.Length;i++)
            {
                string strG = strList[i];
                int num = 1;
                string[] strList2 = strList[i].Split('*');
                if(strList2.Length == 2)
                {
                    strG = strList2[0];//横笔
                    num = clsPub.ToInt(strList2[1]);//个数
                }
                int intLen = clsPub.ToInt(strG);//横笔长度
                // No sign characters are stripped here; only pieces whose parsed length is above
                // zero count, so "1500/-300*2" gives 1.5.
                if(intLen>0)
                    intReturn += intLen*num;
            }
            return intReturn/1000.0;
        }
        /// <summary>
        /// 计算单位构件路径:只计算所有横笔负数的长度(注意要加)
        /// 范例：/9*3+150 则返回total=1.35
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public static double GetCrossLen_Negative(string p_Cross)
        {
            if(p_Cross=="")
                return 0;
            string[] strList = p_Cross.Split('/');
            int intReturn = 0;
            for(int i=0;i<strList.Length;i++)
            {
                string strG = strList[i];
                int num = 1;
                string[] strList2 = strList[i].Split('*');
                if(strList2.Length == 2)
                {
                    strG = strList2[0];//横笔
                    num = clsPub.ToInt(strList2[1]);//个数
                }
                int intLen = clsPub.ToInt(strG);//横笔长度
                // Only pieces whose parsed length is below zero count, by absolute value times
                // count, so "1500/-300*2" gives 0.6.
                if( intLen < 0)
                {
                    intLen = intLen*-1;
                    intReturn += intLen*num;
                }
            }
            return intReturn/1000.0;
        }
        /// <summary>
        /// 计算单位构件路径结点个数(注意不能直接使用string.lengh)
        /// 范例：string strCroos = "/9*3+150/9*2"
        /// 则返回5
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public static int GetCrossNodeCount(string p_Cross)
        {
            int intReturn = 0;
            if(p_Cross=="")
                intReturn = 0;
            else
            {
                // Each '/' piece adds its count when it has exactly one '*', else 1, so
                // "100/200*3" gives 4. An empty piece, such as the one before a leading '/', still
                // counts as one node.
                string[] strList = p_Cross.Split('/');
                for(int i=0;i<strList.Length;i++)
                {
                    int num = 1;
                    string[] strList2 = strList[i].Split('*');
                    if(strList2.Length == 2)
                    {
                        num = clsPub.ToInt(strList2[1]);//个数
                    }
                    intReturn+=num;
                }
            }
            return intReturn;
        }
        /// <summary>
        /// 返回连接详图
        /// </summary>
        /// <param name="p_rate"></param>
        /// <param name="p_dia"></param>
        /// <param name="p_class"></param>
        /// <returns></returns>
        public static string GetWithDE(int p_rate,double p_dia,string p_class)
        {
            string strReturn = "";
            string strConfigFile=Project.clsPub.Path+"System\\WithDE.XML";
            if(System.IO.File.Exists(strConfigFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strConfigFile);
                XmlElement rootEle=doc.DocumentElement;
                // All elements are scanned without stopping, so when several match, the DE of the
                // last one is returned; no file or no match gives "". Each element needs Rate, Dia
                // and Class attributes, and Dia is compared by exact double equality.
                foreach(object obj in rootEle.ChildNodes)
                {
                    XmlElement ele=(XmlElement)obj;
                    int intRate = clsPub.ToInt(ele.Attributes["Rate"].InnerText);
                    double dblDia = clsPub.ToDouble(ele.Attributes["Dia"].InnerText);
                    string strCLass = ele.Attributes["Class"].InnerText;
                    if(intRate==p_rate && dblDia==p_dia && strCLass==p_class)
                        strReturn = ele.Attributes["DE"].InnerText;
                }
            }
           return strReturn;
        }
        /// <summary>
        /// 取得调用函数的参数
        /// </summary>
        /// <param name="p_str"></param>
        /// <param name="p_startIndex">(的下标</param>
        /// <returns></returns>
        public static string GetCallPara(int p_startIndex,string p_str)
        {
            string strReturn = "";
            int intPo1 = p_startIndex;
            int intPo2 = p_startIndex;
            // Each '(' moves the start past itself and the first ')' ends the scan, so the text
            // between the innermost '(' before the first ')' and that ')' is returned. "f(a(b)c)"
            // from 0 gives "b", and "max(3,4)" from 3 gives "3,4". With no ')' at or after
            // p_startIndex the result is "", and with no '(' before it the text starts at
            // p_startIndex.
            for(int i=p_startIndex;i<p_str.Length;i++)
            {
                if(p_str.Substring(i,1)==")")
                {
                    strReturn = p_str.Substring(intPo1,i-intPo1);
                    break;
                }
                else if(p_str.Substring(i,1)=="(")
                {
                    intPo1 = i + 1;
                    continue;
                }
            }
            return strReturn;
        }
        /// <summary>
        /// 根据名称获取连接详图Code码
        /// </summary>
        /// <param name="p_name"></param>
        /// <returns></returns>
        public static string GetDEKey(string p_name)
        {
            PE.Config.clsDEIndex index = new PE.Config.clsDEIndex();
            string strReturn = "EB";
            // The lookup is handed to clsDEIndex.GetDEKey and its result is returned.
            strReturn=index.GetDEKey(p_name);
            return strReturn;
        }
        /// <summary>
        /// 是否为公式
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <returns></returns>
        public static bool IsWffs(string p_wffs)
        {
            bool blnReturn = false;
            // Any of + - * / ( ) anywhere counts, so a signed number such as "-5" is treated as a
            // formula; GetWffs_WithSameNum relies on this to decide on brackets.
            if(p_wffs.IndexOf("+",0)>=0)
                blnReturn = true;
            else if(p_wffs.IndexOf("-",0)>=0)
                blnReturn = true;
            else if(p_wffs.IndexOf("*",0)>=0)
                blnReturn = true;
            else if(p_wffs.IndexOf("/",0)>=0)
                blnReturn = true;
            else if(p_wffs.IndexOf("(",0)>=0)
                blnReturn = true;
            else if(p_wffs.IndexOf(")",0)>=0)
                blnReturn = true;
            return blnReturn;
        }
        /// <summary>
        /// 根据已经初步计算好公式的构件，按分组属性合并公式（只合并相同构件）
        /// </summary>
        /// <param name="p_matePackage"></param>
        /// <returns></returns>
        public static PE.WorkNum.clsMatePackage GetMatePackageByGroup(PE.WorkNum.clsMatePackage p_matePackage)
        {
            PE.WorkNum.clsMatePackage mpReturn = p_matePackage;
            // The first pass keeps the first of each group of identical non-empty formulas, by
            // exact string match, and blanks later copies. It joins their non-empty SM notes with
            // '\' and wraps the kept formula as "[f]*n". Formulas a, b, a with notes x, "", y
            // leave "[a]*2" noted "x\y", then b, then a blank.
            for(int j=0;j<mpReturn.WffsCount;j++)
            {
                if(mpReturn.GetWffs(j).Wffs!="")
                {
                    int CountNum = 1;
                    for(int k=j+1;k<mpReturn.WffsCount;k++)
                    {
                        if(mpReturn.GetWffs(k).Wffs==mpReturn.GetWffs(j).Wffs)
                        {
                            CountNum +=1;
                            mpReturn.GetWffs(k).Wffs="";
                            if(mpReturn.GetWffs(k).SM!="")
                            {
                                // When the kept formula's note is empty, the joined note starts
                                // with '\'.
                                mpReturn.GetWffs(j).SM += "\\" + mpReturn.GetWffs(k).SM;
                            }
                        }
                    }
                    if(CountNum>1)
                    {
                        mpReturn.GetWffs(j).Wffs="[" + mpReturn.GetWffs(j).Wffs + "]*" + CountNum.ToString();
                    }
                }
            }
            // j advances only when nothing is removed, since RemoveWffs shifts later items down;
            // formulas that were already empty on entry are removed too.
            for(int j=0;j<mpReturn.WffsCount;)
            {
                if(mpReturn.GetWffs(j).Wffs=="")
                    {
                    mpReturn.RemoveWffs(j);
                    }
                else
                    j += 1;
            }
            return mpReturn;
        }
        /// <summary>
        /// 是不是运算符
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static bool IsOperator(string p_str)
        {
            // Only the exact single-character strings + - * / count; parentheses and longer
            // strings return false.
            if( p_str=="+" || p_str =="-" || p_str =="*" || p_str == "/")
                return true;
            return false;
        }
        /// <summary>
        /// 根据参数得弧长（弓）
        /// </summary>
        /// <param name="p_B"></param>
        /// <param name="p_H"></param>
        /// <returns></returns>
        public static double GetArea_Arc(int p_B,int p_H)
        {
            double B=p_B/1000.0;
            double H=p_H/1000.0;
            // B and H are divided by 1000 first; A is atan((B/2)/H) converted to degrees with
            // 3.14159 for π.
            double A = Math.Atan((B/2)/H)/3.14159*180;
            // R is the square of (B/2)/SIN(180-2A), s is the share (360-4A)/360 of a full turn,
            // and s1 is ((B/2)/SIN(180-2A) − H) times B/2. The result is 3.14159·R·s − s1, rounded
            // to three decimals.
            double R = (B/2)/(Project.clsPub.SIN(180-2*A))*(B/2)/(Project.clsPub.SIN(180-2*A));
            double s = ((360-4*A)/360);
            double s1 = ((B/2)/(Project.clsPub.SIN(180-2*A))-H)*B/2;
            double Area = Math.Round(3.14159*R*s-s1,3);
            return Area;
        }
        /// <summary>
        /// 计算出腰梁上口运算长度
        /// </summary>
        /// <param name="p_L_Down"></param>
        /// <param name="p_L_Up"></param>
        /// <param name="p_H"></param>
        /// <param name="p_InH"></param>
        /// <returns></returns>
        public static double GetTLen_UpLen(double p_L_Down,double p_L_Up,double p_H,double p_InH)
        {
            double intReturn = 0;
            // Half the width difference, scaled by p_InH/p_H, is cut from each side. Down 1000, Up
            // 600, H 400 and InH 200 give a gap of 100 and a result of 800. p_InH equal to p_H
            // returns p_L_Up, and p_InH of 0 returns p_L_Down.
            double dblGap = ((p_L_Down - p_L_Up)/2.0)/p_H*p_InH;
            intReturn = p_L_Down - dblGap*2;
            return intReturn;
        }
        /// <summary>
        /// 将以字符串方式输入的钢筋工程量公式转入构件对象中
        /// </summary>
        /// <param name="p_MP"></param>
        /// <param name="p_Code"></param>
        /// <param name="p_str"></param>
        public static void AddWffsByWorkNumString(PE.WorkNum.clsMatePackage p_MP, string p_Code, string p_str)
        {
            string[] myMateStr = p_str.Split(',');
            for(int j=0;j<myMateStr.Length;j++)
            {
                string[] strSingle = myMateStr[j].Split('|');
                // Records are separated by ',' and must have exactly three '|' fields with the
                // first equal to p_Code; every matching record contributes and the rest are
                // skipped.
                if(strSingle.Length != 3 || strSingle[0] != p_Code)
                    continue;
                // The third field lists formulas split on '◇', each optionally "formula◆note";
                // parts after a second '◆' are ignored and empty formulas are dropped.
                // "C1|x|a◆n◇b" with code C1 adds ("a","n") and ("b","").
                string[] strWffs = strSingle[2].Split('◇');
                for(int k=0;k<strWffs.Length;k++)
                {
                    string strW = strWffs[k];
                    string[] strG = strW.Split('◆');
                    string wffs = strG[0];
                    string SM = "";
                    if(strG.Length > 1)
                    {
                        SM = strG[1];
                    }
                    if(wffs!="")
                    {
                        PE.WorkNum.clsWffs w = new PE.WorkNum.clsWffs( wffs , SM );
                        p_MP.AddWffs(w);
                    }
                }
            }
        }
        /// <summary>
        /// 只得到连接详图Code，不处理圆括号及后续变量
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static string GetDECodeByString(string p_str)
        {
            string strReturn = p_str;
            // Keeps the text before the first '(': "D12(a,b)" gives "D12", a string without '('
            // comes back whole, and one starting with '(' gives "".
            string[] strList =  strReturn.Split('(');
            if(strList.Length>1)
            {
                strReturn = strList[0];
            }
            return strReturn;
        }
        /// <summary>
        /// 腋角变高运算：可以进一位
        /// </summary>
        /// <param name="p_H"></param>
        /// <param name="p_MinH"></param>
        /// <param name="p_ScaleH"></param>
        /// <param name="p_AddBSMinH">高度大于此值要进一位</param>
        /// <returns></returns>
        public static int GetBS_Adding(double p_H,double p_MinH,double p_ScaleH,double p_AddBSMinH)
        {
            int intReturn = 0;
            // Whole steps come from truncating (p_H−p_MinH)/p_ScaleH, and one more is added when
            // the leftover height exceeds p_AddBSMinH. H 1250, MinH 500, ScaleH 300 and a
            // threshold of 100 give 2.5, which truncates to 2; the leftover is 150 > 100, so the
            // result is 3. The cast truncates toward zero, so a p_H less than one step below
            // p_MinH gives 0, and its negative leftover never adds a step.
            double dblR = (p_H-p_MinH)/p_ScaleH;
            intReturn = (int)dblR;
            double gap = dblR - intReturn;
            if(gap * p_ScaleH > p_AddBSMinH)
                intReturn += 1;
            return intReturn;
        }
        /// <summary>
        /// 变通运算:返回连接字符串
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <param name="p_T"></param>
        /// <returns></returns>
        public static string GetWffs_WithT(string p_wffs, string p_T)
        {
            string strReturn = p_wffs;
            // An empty p_T leaves the formula unchanged. A p_T starting with + - * / is appended
            // as is, and anything else follows a '+'. "a*2" with "-3" gives "a*2-3", and with "5"
            // gives "a*2+5". Nothing is bracketed, so the appended part binds by normal operator
            // precedence.
            if(p_T!="")
            {
                if(IsOperator(p_T.Substring(0,1)))
                {
                    strReturn += p_T;
                }
                else
                    strReturn = strReturn + "+" + p_T;
            }
            return strReturn;
        }
        /// <summary>
        /// 根据方法目录名称取得计算书简称取得计算书全称
        /// </summary>
        /// <param name="p_Code"></param>
        /// <param name="p_WaysKind"></param>
        /// <returns></returns>
        public static string GetMethodFullName(string p_Code,string p_WaysKind)
        {
            string strReturn="";
            string strConfigFile=Project.clsPub.Path+"System\\MethodDir.xml";
            // Only "L06J002" switches to its own directory file; every other kind uses
            // MethodDir.xml. The search starts at the first child of the root element, and a
            // missing file returns "".
            if(p_WaysKind=="L06J002")
            {
                strConfigFile=Project.clsPub.Path+"System\\MethodDir_L06J002.xml";
            }
            if(System.IO.File.Exists(strConfigFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strConfigFile);
                XmlElement rootEle=(XmlElement)doc.DocumentElement.ChildNodes[0];
                strReturn = GetMethodFullName(rootEle,p_Code);
            }
            return strReturn;
        }

        public static string GetMethodFullName(XmlElement p_ele,string p_Code)
        {
            string strReturn = "";
            // Searches depth-first in document order. A Leaf matches when its Name, cut at the
            // first '[', equals p_Code, and the full name is returned with the bracket part, so
            // "ABC[x]" is returned for "ABC". A Dir is searched recursively and its first
            // non-empty result wins. Every child must carry a Kind attribute; other kinds are
            // skipped.
            foreach(object obj in p_ele.ChildNodes)
            {
                XmlElement ele=(XmlElement)obj;
                if(ele.Attributes["Kind"].InnerText.ToString()=="Leaf")
                {
                    string strFullName=ele.Attributes["Name"].InnerText.ToString();
                    string vFullName=strFullName;
                    string[] strList =  strFullName.Split('[');
                    if(strList.Length>1)
                        vFullName = strList[0];
                    if(vFullName == p_Code)
                    {
                        strReturn = strFullName;
                        break;
                    }
                }
                else if(ele.Attributes["Kind"].InnerText.ToString()=="Dir")
                {
                    strReturn=GetMethodFullName(ele,p_Code);
                    if(strReturn!="")
                    {
                        return strReturn;
                    }
                }
            }
            return strReturn;
            }
        /// <summary>
        /// 根据 多个条件 的位置，变相重复计算公式
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <param name="p_num"></param>
        /// <returns></returns>
        public static string GetWffs_WithSameNum(string p_wffs,int p_num)
        {
            string strReturn = p_wffs;
            // Counts of 1 or less return p_wffs unchanged. Anything IsWffs calls a formula is
            // bracketed before multiplying, so "a+b" with 3 gives "(a+b)*3" and "a" with 3 gives
            // "a*3".
            if(p_num > 1)
            {
                if(IsWffs(p_wffs))
                    strReturn = "(" + p_wffs + ")*" + p_num.ToString();
                else
                    strReturn = p_wffs + "*" + p_num.ToString();
            }
            return strReturn;
        }

        /// <summary>
        /// 判断单根柱是否计算当前楼层
        /// </summary>
        /// <param name="p_floorCode"></param>
        /// <returns></returns>
        public static bool GetCaleThisFloor(string p_floorCode)
        {
            bool blnReturn = true;
            // An empty shared m_AnalyzFloors list means every floor is calculated. Otherwise each
            // non-matching entry sets false, and a match sets true and stops, so the result is
            // true only when p_floorCode is in the list. With ["1","2"] and "2", the first pass
            // sets false and the second sets true.
            if(Project.clsPub.m_AnalyzFloors.Count>0)
            {
                for(int i=0;i<Project.clsPub.m_AnalyzFloors.Count;i++)
                {
                    string strFloor = (string)Project.clsPub.m_AnalyzFloors[i];
                    if(p_floorCode == strFloor)
                    {
                        blnReturn = true;
                        break;
                    }
                    blnReturn = false;
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// 根据构件名称得出宽度
        /// </summary>
        /// <param name="p_size"></param>
        /// <returns></returns>
        public static int GetSize_B(string p_size)
        {
            // The whole size string is handed to clsPub.ToInt.
            return Project.clsPub.ToInt(p_size);
        }

        /// <summary>
        /// 根据构件名称得出高度
        /// </summary>
        /// <param name="p_size"></param>
        /// <returns></returns>
        public static int GetSize_H(string p_size)
        {
            int intReturn = 0;
            // The height is the part after the first '*', so "300*600" gives 600 and a string
            // without '*' gives 0; any parts beyond the second are ignored.
            string[] strList =  p_size.Split('*');
            if(strList.Length>1)
            {
                intReturn = Project.clsPub.ToInt(strList[1]);
            }
            return intReturn;
        }

        /// <summary>
        /// 根据计算书名称取得详图字符串
        /// </summary>
        /// <param name="p_WaysName"></param>
        /// <param name="p_WayKind"></param>
        /// <returns></returns>
        public static string GetMethodWithDE(string p_WaysName,string p_WayKind)
        {
            string strReturn="";
            if(p_WaysName!="")
            {
                // The short name is first expanded to the full method name, which also names the
                // method's XML file.
                string strWaysName = GetMethodFullName(p_WaysName,p_WayKind);
                string strPath = "";
                // For L96J002 and L06J002, a file in the matching user folder is preferred and the
                // standard folder is used otherwise; any other kind leaves the path "".
                if(p_WayKind=="L96J002")
                {
                    strPath=Project.clsPub.Path+"System\\Method_User\\";
                    if(!System.IO.File.Exists(strPath+strWaysName+".xml"))
                    {
                        strPath=Project.clsPub.Path+"System\\Method\\";
                    }
                }
                else if(p_WayKind=="L06J002")
                {
                    strPath=Project.clsPub.Path+"System\\Method_User_L06J002\\";
                    if(!System.IO.File.Exists(strPath+strWaysName+".xml"))
                    {
                        strPath=Project.clsPub.Path+"System\\Method_L06J002\\";
                    }
                }
                PE.WorkNum.clsMethod method = new PE.WorkNum.clsMethod(strPath,strWaysName);        
                // Non-empty DE values of the method's units are joined with '/' in unit order; an
                // empty p_WaysName returns "".
                for(int i=0;i<method.Count;i++)
                {
                    string strDE = method.GetMethodUnit(i).DE;
                    if(strDE != "")
                    {
                        if(strReturn=="")
                            strReturn = strDE;
                        else
                            strReturn = strReturn + "/" + strDE;
                    }
                }
            }
            return strReturn;
        }
        /// <summary>
        /// 取得根据路径计算横笔条数的工程量
        /// </summary>
        /// <param name="p_W"></param>
        /// <param name="p_Cross"></param>
        /// <param name="p_H"></param>
        /// <param name="p_MaoLen"></param>
        /// <returns></returns>
        public static double GetMoreNum_ByCross(int p_W,string p_Cross,int p_H,int p_MaoLen)
        {
            double dblReturn = 0;
            // Each '/' piece must split on the lower-case letter 'x' into exactly two parts, node
            // and length; other pieces add nothing.
            string[] strList =  p_Cross.Split('/');
            for(int i=0;i<strList.Length;i++)
            {
                string strG = strList[i];
                string[] str2 = strG.Split('x');
                if(str2.Length==2)
                {
                    int intNode = clsPub.ToInt(str2[0]);
                    // A node starting with K, G or '-' has that character dropped, and only G then
                    // adds p_MaoLen; a node with no such sign always gets p_MaoLen.
                    if(str2[0].Length>0 && clsCaleWorkNum.IsTagSign(str2[0].Substring(0,1)))
                        {
                        intNode = clsPub.ToInt(str2[0].Substring(1));
                        string strSign = str2[0].Substring(0,1);
                        if(strSign.ToUpper()=="G")
                        {
                            intNode +=p_MaoLen;
                    }
                    }
                    else
                        intNode +=p_MaoLen;
                    int intLen = clsPub.ToInt(str2[1]);
                    int intNum = 1;
                    // The count comes from splitting the whole piece on '*' and defaults to 1.
                    string[] str3 =  strG.Split('*');
                    if(str3.Length==2)
                    {
                        intNum = clsPub.ToInt(str3[1]);
                }
                    // Only lengths below p_W contribute. The width gap, node, p_H and count are
                    // multiplied after each length is divided by 1000. With p_W 1000, "200x600",
                    // p_H 500 and p_MaoLen 100, the node is 300, so 0.4×0.3×0.5 = 0.06.
                    if(intLen < p_W)
                    {
                        dblReturn += (p_W-intLen)/1000.0*intNode/1000.0*p_H/1000.0*intNum;
				}
               }
            }
            return dblReturn;
        }
    }
}
