using System;
using C1.Win.C1FlexGrid;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using PE.Form;
using PE.Work;
using PE.Para;
using PE.Format;
using PE.DB; 
using App;
using System.Reflection;
using System.Runtime.InteropServices;
 
namespace Project
{
	/// <summary>
	/// 公共变量与公共函数。
	/// </summary>
	public class clsPub
	{
		//公共变量初始化
		private static string m_path ="F:\\历史程序\\工程编辑器\\";
		private static string m_savePath="F:\\历史程序\\工程编辑器\\工程\\";
		private static string m_saveDEPath="";  
        private static string m_var="6.50";  
		private static string m_UserPower="TryOut" ;

		/// <summary>
		/// Recent input entries. InputInfoArray hands out this same list and has no setter, so
		/// every caller adds to and reads one shared collection.
		/// </summary>
		private static ArrayList m_inputInfo=new ArrayList();  //最近输入的信息
        /// <summary>
        /// The copy buffers are public fields with read-only property wrappers, so callers can
        /// still replace the object through the field itself.
        /// </summary>
        public static clsCopyTableInfo m_copyTableInfo = new clsCopyTableInfo();  //复制的表格信息
        public static clsCopyCellInfo m_copyCellInfo = new clsCopyCellInfo();     //复制的单元格信息

        /// <summary>
        /// Built when the class is first used. ShowHelpView swaps in a new window on each call, and
        /// HelpView returns whichever window was made last.
        /// </summary>
        public static PE.Form.frmHelpView m_HelpView = new frmHelpView();         //帮助窗口
        public static int m_ShowHelpViewState = 0;                          //显示帮助窗口状态 0:表示不点击显示

        public static ArrayList m_copyTextLst = new ArrayList();              //复制的字符串行

        public static Thread SaveThread;                                //保存线程

        /// <summary>
        /// The active work whose parameters the length helpers read. GetLen_rectangleGuJ, GetB_GuJ
        /// and GetB_GuJ_Inset all call GetWorkParaValue("Num_AddDia") on it, so replacing it
        /// through ActiveWork changes every later bar length.
        /// </summary>
        public static PE.Work.clsWork m_activeWork = new clsWork();           //当前工作对象
        public static ArrayList m_OpenWorkList = new ArrayList();           //打开的项目集合
        public static ArrayList m_AnalyzFloors = new ArrayList();           //分析工程文件集合

        /// <summary>
        /// Starts as a fresh status form and can be swapped through LoadStatusForm; this class only
        /// stores it.
        /// </summary>
        private static frmLoadStatus m_LoadStausForm = new frmLoadStatus();    //载入状态窗口

        /// <summary>
        /// A private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private clsPub()
        {
        }

		#region 公共属性初始化
        /// <summary>
        /// 当前活动的工作数据集
        /// </summary>
        public static clsWork ActiveWork
        {
            get { return m_activeWork; }
            set { m_activeWork = value; }
        }
		/// <summary>
		/// 获取程序运行路径
		/// </summary>
		public static string Path
		{
			// Root folder for the data files read below. The rule XML, IcoDir.xml, Code.XML, the
			// Ico images and the help database are all found by appending "System\..." to this
			// value, so it must end with a directory separator.
			get{return m_path; }
			set{m_path=value;}
		}
        /// <summary>
        /// 工程保存路径
        /// </summary>
        public static string SavePath
        {
            get { return m_savePath; }
            set { m_savePath = value; }
        }
        /// <summary>
        /// 数据起始路径
        /// </summary>
        public static string SaveDEPath
        {
            get { return m_saveDEPath; }
            set { m_saveDEPath = value; }
        }
        /// <summary>
        /// 辅助信息窗口
        /// </summary>
        public static frmHelpView HelpView
        {
            get { return m_HelpView; }
        }

        /// <summary>
        /// 载入状态窗口
        /// </summary>
        public static PE.Form.frmLoadStatus LoadStatusForm
        {
            set { m_LoadStausForm = value; }
            get { return m_LoadStausForm; }
        }


        /// <summary>
        /// 显示辅助窗口状态
        /// </summary>
        public static int ShowHelpViewState
        {
            set { m_ShowHelpViewState = value; }
            get { return m_ShowHelpViewState; }
        }

        /// <summary>
        /// 复制的字符串行
        /// </summary>
        public static ArrayList CopyTextLst
        {
            set { m_copyTextLst = value; }
            get { return m_copyTextLst; }
        }
        /// <summary>
        /// /得到带数据文件的存放路径,双模型下数据文件路径默认起始位置
        /// </summary>
        public static string WithDEPath
        {
            get
            {
                string str = "";////以下是针对双模型下工程文件路径
                // This looks for the last \ or / that is not the final character, which gives
                // the parent of m_path. For example, "C:\A\B\" gives "C:\A\", and then a fixed
                // subfolder name is added.
                for (int i = m_path.Length - 1; i > 0; i--)
                {
                    if ((m_path.Substring(i, 1) == "\\" || m_path.Substring(i, 1) == "/") && i < m_path.Length - 1)
                    {
                        str = m_path.Substring(0, i + 1); break;
                    }
                }
                // When m_path has no such separator, the result stays "" and no subfolder is
                // added.
                if (str != "") str += "蓝博计价管理\\";
                return str;
            }
        }
		/// <summary>
		/// 获取系统现用的版本
		/// </summary>
		public static string Var
		{
			get{return m_var;}
			set{m_var=value;}
		}
        /// <summary>
        /// 得到用户的权限
        /// </summary>
        public static string UserPower
        {
          get { return m_UserPower; }
          set { m_UserPower = value; }
        }
        /// <summary>
        /// 输入的信息
        /// </summary>
        public static System.Collections.ArrayList InputInfoArray
        {
            get { return m_inputInfo; }
        }
        /// <summary>
        /// 复制的表格信息
        /// </summary>
        public static clsCopyTableInfo CopyTableInfo
        {
            get { return m_copyTableInfo; }
        }
        /// <summary>
        /// 复制的单元格信息
        /// </summary>
        public static clsCopyCellInfo CopyCellInfo
        {
            get { return m_copyCellInfo; }
        }

		#endregion

        #region 公共函数集合

        /// <summary>
        /// 打开帮助窗口
        /// </summary>
        public static void ShowHelpView()
        {
            // Each call builds and shows a new window and drops the field's reference to the
            // previous one without closing it.
            m_HelpView = new frmHelpView();
            m_HelpView.Show();
        }

        /// <summary>
        /// 将字符串转变成整形数据或者浮点数据
        /// </summary>
        /// <param name="str"></param>
        public static int ToInt(string str)
        {
            // Reads an optional leading minus and then only the digits that follow, ignoring the
            // rest: "12.7" gives 12, "-3abc" gives -3, and "abc" and "" give 0. A null string
            // throws on Substring; the object overload turns null into "" first.
            string newStr = str;
            if (newStr == "") return 0;
            if (newStr.Substring(0, 1) == "-")
            {
                newStr = newStr.Substring(1);
                for (int i = 0; i < newStr.Length; i++)
                {
                    if (!char.IsDigit(newStr, i))
                    {
                        newStr = newStr.Substring(0, i);
                        break;
                    }
                } 

                // A lone "-", or a minus followed by a non-digit, leaves nothing to parse, so the
                // result is 0.
                if (newStr == "") newStr = "0";
                return -1 * int.Parse(newStr);
            }
            else
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (!char.IsDigit(str, i))
                    {
                        newStr = str.Substring(0, i);
                        break;
                    }
                }

                if (newStr == "") newStr = "0";
                // A digit run outside int range, such as "99999999999", makes int.Parse throw
                // OverflowException. A plus sign or a leading space stops the scan at once and
                // yields 0.
                return int.Parse(newStr);
            }
        }
        /// <summary>
        /// 将字符串转变成整形数据或者浮点数据
        /// </summary>
        /// <param name="str"></param>
        public static int ToInt(object p_obj)
        {
            // GetStringByObject maps null to "", so a null cell value converts to 0 instead of
            // throwing.
            return ToInt(GetStringByObject(p_obj));
        }

        /// <summary>
        /// 将对象转变成整形数据或者浮点数据
        /// </summary>
        /// <param name="str"></param>
        public static double ToDouble(object p_obj)
        {
            return ToDouble(GetStringByObject(p_obj));
        }

        /// <summary>
        /// 将字符串转变成整形数据或者浮点数据
        /// </summary>
        /// <param name="str"></param>
        public static double ToDouble(string str)
        {
            // Keeps a leading sign, then digits and at most one decimal point, and stops at the
            // first other character or at the second point. For example, "12.5mm" gives 12.5,
            // "1.2.3" gives 1.2, ".5" becomes "0.5" and gives 0.5, and "" gives 0.
            string newStr = str;
            if (newStr == "") return 0;
            //如果首位为小数点则加上0
            if (newStr.Length > 0 && newStr.Substring(0, 1) == ".")
            {
                newStr = "0" + newStr;
            }

            // Negative text drops the minus, parses the remaining prefix and negates it: "-2.5kg"
            // reads "2.5" and returns -2.5.
            if (newStr.Substring(0, 1) == "-")
            {
                newStr = newStr.Substring(1);
                int m = 0;
                for (int i = 0; i < newStr.Length; i++)
                {
                    if (!char.IsDigit(newStr, i) && newStr.Substring(i, 1) != ".")
                    {
                        newStr = newStr.Substring(0, i);
                        break;
                    }
                    if (newStr.Substring(i, 1) == ".")
                    {
                        m++;
                        if (m == 2)
                        {
                            newStr = str.Substring(0, i);
                            break;
                        }
                    }
                } 

                if (newStr == "") newStr = "0";
                return double.Parse(newStr) * -1;
            }
            else
            {
                int m = 0;
                for (int i = 0; i < str.Length; i++)
                {
                    if (!char.IsDigit(str, i) && str.Substring(i, 1) != ".")
                    {
                        newStr = str.Substring(0, i);
                        break;
                    }
                    if (newStr.Substring(i, 1) == ".")
                    {
                        m++;
                        if (m == 2)
                        {
                            newStr = str.Substring(0, i);
                            break;
                        }
                    }
                }

                // Text that begins with a letter or a space cuts to an empty prefix, and the
                // result is 0.
                if (newStr == "") newStr = "0";
                return double.Parse(newStr);
            }
        }
        /// <summary>
        /// 获得字符串的尺寸大小
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static Size GetStringSize(Graphics p_gs, string p_str)
        {
            // Measures the text in 9-point Arial on the caller's Graphics, truncates to whole
            // pixels, then pads: the height always gets +1, and the width gets +4 when the text
            // has two or more characters. A measured 30.6 × 14.2 for "AB" gives 34 × 15, while a
            // single character gets no width padding.
            Font p_strFont = new Font("Arial", 9);
            SizeF p_size = p_gs.MeasureString(p_str, p_strFont);
            //先放大2个象素
            int w = (int)p_size.Width;
            int h = (int)p_size.Height + 1;
            if (p_str.Length > 1)
            {
                w = w + 4;
            }
            Size rSize = new Size(w, h);
            return rSize;
        }
        /// <summary>
        /// 得到对象的字符串显示,如果为空则返回字符串为空""
        /// </summary>
        /// <param name="p_obj"></param>
        /// <returns></returns>
        public static string GetStringByObject(object p_obj)
        {
            if (p_obj == null) return "";
            else return p_obj.ToString();
        }

        /// <summary>
        /// 获取到的提示信息
        /// </summary>
        public static void ShowWarning(string p_str)
        {
            MessageBox.Show(p_str, "蓝博钢筋", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// //显示Y/N提示框
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static bool GetYesOrNo(string p_str)
        {
            // Button2 is the default, so pressing Enter answers No; only an explicit Yes returns
            // true.
            DialogResult yb = MessageBox.Show(p_str, "蓝博钢筋", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (yb == DialogResult.Yes) return true;
            else return false;
        }
        /// <summary>
        /// 显示Y/N提示框
        /// </summary>
        /// <param name="p_str"></param>
        /// <param name="p_defaultButtonIndex">默认按钮索引号,1为YES，2为NO</param>
        /// <returns></returns>
        public static bool GetYesOrNo(string p_str, int p_defaultButtonIndex)
        {
            DialogResult yb;
            // Only 1 makes Yes the default; 2 and any other value make No the default.
            if (p_defaultButtonIndex == 1)
            {
                yb = MessageBox.Show(p_str, "蓝博钢筋", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (yb == DialogResult.Yes) return true;
                else return false;
            }
            else
            {
                yb = MessageBox.Show(p_str, "蓝博钢筋", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (yb == DialogResult.Yes) return true;
                else return false;
            }
        }
        /// <summary>
        /// 用参数值替换计算公式里的参数
        /// </summary>
        /// <param name="p_paraInfo"></param>
        /// <param name="p_wffs"></param>
        public static string GetWffsBySwapPara(ArrayList p_paraList, string p_wffs)
        {
            //"DECIMAL")+HPR235(PF)+HPB235(PG+DECIMAL(DE)-BHC*2+ (C7-3)*PD
            if (p_wffs == null) return "";

            // Walks the formula once, swapping each letter token that matches a parameter name for
            // that parameter's Value. GetLetterNameFromWffs finds the next token at or after i,
            // and i then advances by the length of the inserted value or of the unmatched name,
            // measured from the current position. With d = 25, "L+d*2" skips "L", finds "d" at
            // index 2 and returns "L+25*2". Names are compared case-sensitively.
            string n_wffs = p_wffs;
            for (int i = 0; i < n_wffs.Length; i++)
            {
                //正常抓取所有参数
                string p_Name = GetLetterNameFromWffs(i, n_wffs);                             //获取参数名
                bool b = false;
                for (int j = 0; j < p_paraList.Count; j++)
                {
                    clsBasePara clp = (clsBasePara)p_paraList[j];
                    if (clp.Name == p_Name)
                    {
                        // The replacement search starts at i, so text already passed is not
                        // touched again.
                        n_wffs = GetWffsBySwapPara(n_wffs, p_Name, clp.Value, i);
                        i += clp.Value.Length;
                        b = true;
                        break;
                    }
                }
                if (!b)
                {
                    i += p_Name.Length;
                }
            }
            return n_wffs;
        }
        /// <summary>
        /// 得到替换了参数后的计算公式
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <param name="p_oldStr"></param>
        /// <param name="p_newStr"></param>
        /// <returns></returns>
        public static string GetWffsBySwapPara(string p_wffs, string p_oldStr, string p_newStr, int p_index)
        {
            // Replaces only the first whole token equal to p_oldStr at or after p_index and
            // returns the text unchanged when none matches. At each letter position it reads from
            // there up to the next + - * / ( ) [ ] or the end, and compares that whole run with
            // p_oldStr. For example ("L+d*2", "d", "25", 0) gives "L+25*2".
            string wffs1 = p_wffs;
            string tempWffs = "";
            for (int i = p_index; i < wffs1.Length; i++)
            {
                //因为新修改的吊筋武密区计算方式导致原来的公式会出错，
                //所以现在先判断参数字符传之前的字母与参数名称的长度，因为有AAA与AA（或AB）的问题
                if (char.IsLetter(wffs1, i))
                {
                    int strEndIndex = i;
                    if (i == p_wffs.Length - 1)
                    {
                        strEndIndex = i;
                    }
                    else
                    {
                        for (int j = i + 1; j < wffs1.Length; j++)
                        {
                            string tempNameStr = wffs1.Substring(j, 1);
                            if (tempNameStr == "+" || tempNameStr == "-" || tempNameStr == "*" || tempNameStr == "/" || tempNameStr == "(" || tempNameStr == ")" || tempNameStr == "[" || tempNameStr == "]")
                            {
                                strEndIndex = j - 1;
                                break;
                            }
                            else if (j == wffs1.Length - 1)
                            {
                                strEndIndex = j;
                                break;
                            }
                        }
                    }

                    tempWffs = wffs1.Substring(i, strEndIndex - (i) + 1);

                    // The match must cover the whole run read. The swap keeps everything before i
                    // and after the run's end, and break stops after the first replacement.
                    if (tempWffs == p_oldStr)
                    {
                        wffs1 = wffs1.Substring(0, i) + p_newStr + wffs1.Substring(strEndIndex + 1);
                        break;
                    }
                }
            }
            return wffs1;
        }

        /// <summary>
        ///用参数值和单位替换计算公式里的参数
        /// </summary>
        /// <param name="p_paraInfo"></param>
        /// <param name="p_wffs"></param>
        public static string GetWffsBySwapParaAndSM(ArrayList p_paraList, string p_wffs)
        {
            //"DECIMAL")+HPR235(PF)+HPB235(PG+DECIMAL(DE)-BHC*2+ (C7-3)*PD
            string n_wffs = p_wffs;
            // Works like the other GetWffsBySwapPara overload, but inserts the value with a
            // bracketed label: the parameter's SM text if set, else its own name. With d = 25 and
            // no SM, "L+d" becomes "L+25[d]". There is no null guard on p_wffs here.
            for (int i = 0; i < n_wffs.Length; i++)
            {
                //正常抓取所有参数
                string p_Name = GetLetterNameFromWffs(i, n_wffs);                             //获取参数名
                bool b = false;
                for (int j = 0; j < p_paraList.Count; j++)
                {
                    clsBasePara clp = (clsBasePara)p_paraList[j];
                    if (clp.Name == p_Name)
                    {
                        string valueSM = clp.Value.ToString();
                        if (clp.SM != "") valueSM = valueSM + "[" + clp.SM + "]";
                        else
                        {
                            if (clp.Name != "") valueSM = valueSM + "[" + clp.Name + "]";//加参数的单位
                        }
                        int pos = i;
                        while (pos < n_wffs.Length && !char.IsLetter(n_wffs, pos)) pos++;
                        n_wffs = GetWffsBySwapPara(n_wffs, p_Name, valueSM, pos);
                        i = pos + valueSM.Length - 1;
                        b = true;
                        break;
                    }
                }
                if (!b)
                {
                    i += p_Name.Length;
                }
            }
            return n_wffs;
        }

        /// <summary>
        /// 获得计算公式中从p_startIndex处开始的字母参数名
        /// </summary>
        /// <param name="p_startIndex"></param>
        /// <param name="p_wffs"></param>
        /// <returns></returns>
        public static string GetLetterNameFromWffs(int p_startIndex, string p_wffs)
        {
            // Returns the first token that begins with a letter at or after p_startIndex. The
            // token runs up to, but not including, the next + - * / ( ) [ ] or to the end of the
            // text. From 0, "2*C7-3" gives "C7", "HPB235(PG" gives "HPB235", and text with no
            // letter gives "". char.IsLetter is Unicode-aware, so Chinese characters also start a
            // token.
            string p_Name = "";
            for (int i = p_startIndex; i < p_wffs.Length; i++)
            {
                //因为新修改的吊筋武密区计算方式导致原来的公式会出错，
                //所以现在先判断参数字符传之前的字母与参数名称的长度，因为有AAA与AA（或AB）的问题
                if (char.IsLetter(p_wffs, i))
                {
                    int strEndIndex = i;
                    if (i == p_wffs.Length - 1)
                    {
                        strEndIndex = i;
                    }
                    else
                    {
                        for (int j = i + 1; j < p_wffs.Length; j++)
                        {
                            string tempNameStr = p_wffs.Substring(j, 1);
                            // Only these eight characters end a name; digits, dots, commas, spaces
                            // and "@" stay part of it.
                            if (tempNameStr == "+" || tempNameStr == "-" || tempNameStr == "*" || tempNameStr == "/" || tempNameStr == "(" || tempNameStr == ")" || tempNameStr == "[" || tempNameStr == "]")
                            {
                                strEndIndex = j - 1;
                                break;
                            }
                            else if (j == p_wffs.Length - 1)
                            {
                                strEndIndex = j;
                                break;
                            }
                        }
                    }
                    p_Name = p_wffs.Substring(i, strEndIndex - (i) + 1);
                    break;
                }
            }
            return p_Name;
        }

        /// <summary>
        /// 获得计算公式中的字母参数名
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <returns></returns>
        public static string GetLetterNameFromWffs(string p_wffs)
        {
            return GetLetterNameFromWffs(0, p_wffs);
        }
        /// <summary>
        /// 得到替换了字符串后的字符
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <param name="p_oldStr"></param>
        /// <param name="p_newStr"></param>
        /// <returns></returns>
        public static string GetStringBySwapString(string p_str, string p_oldStr, string p_newStr)
        {
            // Replaces every occurrence by searching again from the start after each swap, so the
            // loop ends only when p_oldStr no longer appears. For example ("a-b-c", "-", "+")
            // gives "a+b+c".
            string n_wffs = p_str;
            int rIndex = n_wffs.IndexOf(p_oldStr);
            while (rIndex >= 0)
            {
                n_wffs = GetStringBySwapString(n_wffs, p_oldStr, p_newStr, rIndex);
                rIndex = n_wffs.IndexOf(p_oldStr);
            }
            return n_wffs;
        }
        /// <summary>
        /// 得到替换了字符串后的字符
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <param name="p_oldStr"></param>
        /// <param name="p_newStr"></param>
        /// <returns></returns>
        public static string GetStringBySwapString(string p_str, string p_oldStr, string p_newStr, int p_startIndex)
        {
            int len = p_oldStr.Length;
            string n_wffs = p_str;
            // Replaces only the first occurrence at or after p_startIndex. The bounds test keeps
            // Substring from running past the end when p_oldStr is longer than what remains.
            for (int i = p_startIndex; i < p_str.Length; i++)
            {
                if (len + i <= p_str.Length && p_str.Substring(i, len) == p_oldStr)
                {
                    n_wffs = p_str.Substring(0, i) + p_newStr + p_str.Substring(i + len);
                    break;
                }
            }
            return n_wffs;
        }
        /// <summary>
        /// 获得两数据中最大的数据
        /// </summary>
        /// <param name="p_value1"></param>
        /// <param name="p_value2"></param>
        /// <returns></returns>
        public static int Max(int p_value1, int p_value2)
        {
            if (p_value1 > p_value2) return p_value1;
            else return p_value2;
        }
        /// <summary>
        /// 获得数组中最大的数据
        /// </summary>
        /// <param name="p_value1"></param>
        /// <param name="p_value2"></param>
        /// <returns></returns>
        public static int Max(int p_value1, int p_value2, int p_value3)
        {
            int k = Max(p_value1, p_value2);
            return Max(k, p_value3);
        }
        /// <summary>
        /// 获得数组中最大的数据
        /// </summary>
        /// <param name="p_value1"></param>
        /// <param name="p_value2"></param>
        /// <returns></returns>
        public static int Max(int p_value1, int p_value2, int p_value3, int p_value4)
        {
            int k = Max(p_value1, p_value2, p_value3);
            return Max(k, p_value4);
        }
        /// <summary>
        /// 获得两数据中最小的数据
        /// </summary>
        /// <param name="p_value1"></param>
        /// <param name="p_value2"></param>
        /// <returns></returns>
        public static int Min(int p_value1, int p_value2)
        {
            if (p_value1 < p_value2) return p_value1;
            else return p_value2;
        }
        /// <summary>
        /// 获得数组中最小的数据
        /// </summary>
        /// <param name="p_value1"></param>
        /// <param name="p_value2"></param>
        /// <returns></returns>
        public static int Min(int p_value1, int p_value2, int p_value3)
        {
            int k = Min(p_value1, p_value2);
            return Min(k, p_value3);
        }
        public static double Min(double p_v1, double p_v2)
        {
            if (p_v1 < p_v2) return p_v1;
            return p_v2;
        }
        public static double Min(double p_v1, double p_v2, double p_v3)
        {
            double k = Min(p_v1, p_v2);
            return Min(k, p_v3);
        }
        public static double Min(double p_v1, double p_v2, double p_v3, double p_v4)
        {
            double k = Min(p_v1, p_v2, p_v3);
            return Min(k, p_v4);
        }

        public static double Min(double p_v1, double p_v2, double p_v3, double p_v4, double p_v5)
        {
            double k = Min(p_v1, p_v2, p_v3, p_v4);
            return Min(k, p_v5);
        }
        /// <summary>
        /// 获得字符串的进位数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int JW(string p_Value)
        {
            double p_dValue = double.Parse(p_Value);
            return JW(p_dValue);
        }

        /// <summary>
        /// 获得数值的进位数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int JW(double p_Value)
        {
            // Rounds up to the next whole number whenever there is any fraction: 2.1 gives 3 and
            // 2.0 stays 2. The cast truncates toward zero, so negatives are rounded up too: -2.5
            // gives -2.
            int p_RtValue = (int)p_Value;
            if (p_Value > p_RtValue) p_RtValue += 1;
            return p_RtValue;
        }

        /// <summary>
        /// 获得字符串的进位数值,如果小数位大于0.01,则进位
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int JW_Y(string p_Value)
        {
            double p_dValue = double.Parse(p_Value);
            return JW_Y(p_dValue);
        }
        /// <summary>
        /// 获得数值的进位数值,如果小数位大于0.01,则进位
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int JW_Y(double p_Value)
        {
            // Rounds up only when the fraction is more than 0.01: 2.005 gives 2 and 2.02 gives 3.
            // For negatives the difference is never positive, so -2.5 just truncates to -2.
            int p_RtValue = (int)p_Value;
            if (p_Value - p_RtValue > 0.01) p_RtValue += 1;
            return p_RtValue;
        }
        /// <summary>
        /// 获得字符串的四舍五入数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int ROUND(string p_Value)
        {
            double p_dValue = ToDouble(p_Value);
            return ROUND(p_dValue);
        }
        /// <summary>
        /// 获得数值的四舍五入数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int ROUND(double p_Value)
        {
            int p_RtValue = (int)p_Value;
            // A fraction of 0.5 or more rounds away from zero: 2.5 gives 3, 2.49 gives 2, and
            // -2.7 gives -3.
            if (p_Value - p_RtValue >= 0.5)
            {
                p_RtValue += 1;
            }
            else if (p_Value - p_RtValue <= -0.5)
            {
                p_RtValue -= 1;
            }
            return p_RtValue;
        }

        /// <summary>
        /// 获得字符串的取整数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int INT(string p_Value)
        {
            // double.Parse throws on non-numeric text, as in JW(string).
            double p_dValue = double.Parse(p_Value);
            return INT(p_dValue);
        }
        /// <summary>
        /// 获得数值的取整数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static int INT(double p_Value)
        {
            // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
            int p_RtValue = (int)p_Value;
            return p_RtValue;
        }

        /// <summary>
        /// 进行砍筋计算
        /// </summary>
        /// <param name="p_len1"></param>
        /// <param name="p_len2"></param>
        /// <returns></returns>
		public static int DaJCount(int p_len1,int p_len2)
		{
            // Divides the first length by the second and returns one less than the number of
            // pieces needed. A quotient with a fraction is floored, and an exact quotient is
            // reduced by one. For example 25000/9000 = 2.78 gives 2, and 18000/9000 = 2 gives 1. A
            // first length of 0 would give -1, which is clamped to 0.
            double n = (double)p_len1/(double)p_len2;
            int ai = (int)n;
            int Colna = 0;
            if (n - ai > 0)
            {
                Colna = ai;
            }
            else 
            {
                Colna = ai-1;
            }
            if (Colna < 0) Colna = 0;
            return Colna;
		}
        /// <summary>
        /// 获得正玄值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static double SIN(string p_Value)
        {
            // The string overload converts degrees with 3.14, while the double overloads use
            // Math.PI, so SIN("30") returns about 0.4998 rather than 0.5. GetDiaoJ calls this
            // string form.
            double l = ToDouble(p_Value);
            l = l / 180 * 3.14;
            return System.Math.Sin(l);
        }
        /// <summary>
        /// 获得正玄值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static double SIN(double p_Value)
        {
            return System.Math.Sin(p_Value / 180 * System.Math.PI);
        }
        /// <summary>
        /// 获得余玄值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static double COS(string p_Value)
        {
            double l = ToDouble(p_Value);
            return System.Math.Cos(l / 180 * System.Math.PI);
        }
        /// <summary>
        /// 获得余玄值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static double COS(double p_Value)
        {
            return System.Math.Cos(p_Value / 180 * System.Math.PI);
        }
        /// <summary>
        /// 获得余切值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static double TAN(string p_Value)
        {
            double l = ToDouble(p_Value);
            return System.Math.Tan(l / 180 * System.Math.PI);
        }
        /// <summary>
        /// 获得字符串的MOD数值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static string MOD(string p_value1, string p_value2)
        {
            // Both strings must be whole numbers for int.Parse, and a divisor of "0" throws
            // DivideByZeroException. The remainder keeps the dividend's sign: "-7" and "3" give
            // "-1".
            int k1 = int.Parse(p_value1);
            int k2 = int.Parse(p_value2);
            return (k1 % k2).ToString();
        }

        /// <summary>
        /// 获得余切值
        /// </summary>
        /// <param name="p_Value"></param>
        /// <returns></returns>
        public static double TAN(double p_Value)
        {
            return System.Math.Tan(p_Value / 180 * System.Math.PI);
        }
        /// <summary>
        /// 放到函数中有问题需要在此进行处理
        /// </summary>
        /// <param name="p_CaleKind"></param>
        /// <param name="p_Lf"></param>
        /// <param name="p_Space"></param>
        /// <returns></returns>
		public static string GetNumWffs(string p_CalcKind,string p_Lf,int p_Space)
		{
			string CaleReStr="";
			// Builds, but does not evaluate, a count formula that divides p_Lf by p_Space and
			// wraps it in INT, JW or ROUND, with an optional +1 or -1 chosen by p_CalcKind. A zero
			// spacing, a length that evaluates to 0 or less, or an unknown kind returns "". For
			// example ("进位+1", "3000-50", 200) gives "JW((3000-50)/200)+1", which
			// CalExpressionWithFun later evaluates to 16.
			if(p_Space==0) return "";

			string Lf=p_Lf;
            if (ToInt(CalExpression(p_Lf)) <= 0)
            { 
                return "";
            }
			// Only an operator after the first character adds parentheses. "3000-50" becomes
			// "(3000-50)" before the division, while a single number or a leading minus such as
			// "-50" stays bare.
			if(Lf.IndexOf("+",0)>0) Lf="("+Lf+")";
			else if(Lf.IndexOf("-",0)>0)  Lf="("+Lf+")";
			else if(Lf.IndexOf("*",0)>0)  Lf="("+Lf+")";
			else if(Lf.IndexOf("/",0)>0)  Lf="("+Lf+")";
            if(p_CalcKind=="取整")
			{
				CaleReStr="INT("+Lf+"/"+p_Space.ToString()+")";
			}
			else if(p_CalcKind=="取整+1")
			{
				CaleReStr="INT("+Lf+"/"+p_Space.ToString()+")+1";
			}
			else if(p_CalcKind=="取整-1")
			{
				CaleReStr="INT("+Lf+"/"+p_Space.ToString()+")-1";
			}
			else if(p_CalcKind=="进位")
			{
				CaleReStr="JW("+Lf+"/"+p_Space.ToString()+")";
			}
			else if(p_CalcKind=="进位+1")
			{
				CaleReStr="JW("+Lf+"/"+p_Space.ToString()+")+1";
			}
			else if(p_CalcKind=="进位-1")
			{
				CaleReStr="JW("+Lf+"/"+p_Space.ToString()+")-1";
			}
			else if(p_CalcKind=="四舍五入")
			{
				CaleReStr="ROUND("+Lf+"/"+p_Space.ToString()+")";
			}
			else if(p_CalcKind=="四舍五入+1")
			{
				CaleReStr="ROUND("+Lf+"/"+p_Space.ToString()+")+1";
			}
			else if(p_CalcKind=="四舍五入-1")
			{
				CaleReStr="ROUND("+Lf+"/"+p_Space.ToString()+")-1";
			}
			return CaleReStr;
		}
        /// <summary>
        /// 得到带相同根数的计算公式
        /// </summary>
        /// <param name="p_Wffs"></param>
        /// <param name="p_Num"></param>
        /// <returns></returns>
        public static string GetNumWffs_WithSameNum(string p_Wffs, int p_Num)
        {
            // Counts of 1 or less leave the formula as it is; a larger count wraps it, so ("A+B",
            // 3) gives "(A+B)*3".
            string p_Result = p_Wffs;
            if (p_Num > 1)
            {
                p_Result = "(" + p_Result + ")*" + p_Num.ToString();
            }
            return p_Result;
        }
        /// <summary>
        /// 带函数的计算表达式
        /// </summary>
        /// <param name="p_Expression"></param>
        /// <returns></returns>
        public static string CalExpressionWithFun(string p_Expression)
        {
            // Evaluates a formula that may contain named calls. @...@ notes are removed first.
            // Each letter token found is then checked for a bracketed argument; when one is found,
            // the argument is evaluated, the named function is applied, every copy of that call
            // text is replaced with the result, and the scan restarts from the beginning. What
            // remains goes to CalExpression, so "JW(2950/200)+1" becomes "15+1" and returns "16".
            string tempExp = p_Expression;
            tempExp = GetWffs_ClearSMInfo(tempExp);
            
                string l_FunName = GetLetterNameFromWffs(tempExp);
                int l_Start = 0;
                while (l_FunName != "")
                {
                    int k = 0; int index1 = 0; string fun = "";
                    string strFun = "";

                    // IndexOf looks from the current search start, so the bracket scan begins
                    // where the token itself begins.
                    int index = tempExp.IndexOf(l_FunName, l_Start);
                    // The bracket scan begins one character into the token. At depth 0, an
                    // operator, "[" or a closing bracket before any "(" means the token is a plain
                    // name, not a call.
                    int n = index + 1;
                    for (int i = n; i < tempExp.Length; i++)
                    {
                        if (k == 0 && "+-*/)[]".IndexOf(tempExp[i]) >= 0) break;
                        // k counts open parentheses, so nested brackets inside the argument are
                        // kept whole. In "JW((3000-50)/200)" the call text runs to the matching
                        // last ")" and the argument is "(3000-50)/200".
                        if (tempExp.Substring(i, 1) == "(")
                        {
                            k++;
                            if (k == 1) index1 = i;
                        }
                        else if (tempExp.Substring(i, 1) == ")")
                        {
                            k--;
                            if (k == 0)
                            {
                                fun = tempExp.Substring(index, i - index + 1);
                                strFun = tempExp.Substring(index1 + 1, i - index1 - 1);
                                break;
                            }
                        }
                        else if (i == tempExp.Length - 1)
                        {
                            // A token that runs to the end of the text with no complete call
                            // leaves strFun empty, so the scan moves past it instead of evaluating
                            // anything.
                            l_FunName = tempExp.Substring(index);
                            strFun = "";
                        } 
                    }
                    if (strFun != "")
                    {
                        // Function names are matched after ToUpper, so "jw(2.1)" is handled like
                        // "JW(2.1)".
                        l_FunName = l_FunName.ToUpper();
                        // The argument is evaluated by CalExpression alone, so it should hold only
                        // numbers, operators and brackets. A name not in the list below leaves the
                        // argument's value in place of the whole call.
                        string strReturn = CalExpression(strFun);
                        // JW, INT, ROUND and JW_Y turn the value into a whole number through the
                        // helpers below; the string forms of JW, INT and JW_Y use double.Parse and
                        // need numeric text.
                        if (l_FunName == "JW") strReturn = JW(strReturn).ToString();
                        else if (l_FunName == "INT") strReturn = INT(strReturn).ToString();
                        else if (l_FunName == "ROUND") strReturn = ROUND(strReturn).ToString();
                        else if (l_FunName == "JW_Y") strReturn = JW_Y(strReturn).ToString();
                        else if (l_FunName == "SIN")
                        {
                            // SIN and COS take the argument in degrees through the double
                            // overloads, which use Math.PI, and round to three places, so SIN(30)
                            // gives 0.5. SQRT is rounded the same way.
                            double i_result = System.Math.Round(SIN(strReturn), 3);
                            strReturn = i_result.ToString();
                        }
                        else if (l_FunName == "COS")
                        {
                            double i_result = System.Math.Round(COS(strReturn), 3);
                            strReturn = i_result.ToString();
                        }
                        else if (l_FunName == "SQRT")
                        {
                            double i_result = System.Math.Sqrt(ToDouble(strReturn));
                            i_result = System.Math.Round(i_result, 3);
                            strReturn = i_result.ToString();
                        }

                        // Every copy of the exact call text is replaced, so in "INT(5/2)+INT(5/2)"
                        // the call is evaluated once and both copies become "2".
                        tempExp = GetStringBySwapString(tempExp, fun, strReturn);
                        l_FunName = GetLetterNameFromWffs(tempExp);
                        l_Start = 0;
                    }
                    else
                    {
                        // A token without a call is skipped by restarting the token search just
                        // after it.
                        l_Start = index + l_FunName.Length;
                        l_FunName = GetLetterNameFromWffs(l_Start, tempExp);
                    }
                }
                
            return CalExpression(tempExp);
        }
        /// <summary>
        /// 计算表达式
        /// </summary>
        /// <param name="p_Expression"></param>
        /// <returns></returns>
		public static string CalExpression(string p_Expression)
		{
            // Evaluates + - * / with ( ) and [ ] as two kinds of brackets, using T1 as the
            // operator stack and T2 as the operand stack, with operands held as text. The whole
            // expression is wrapped in parentheses so the final ")" flushes every pending
            // operator. ComparePrior(top, current) then decides: -1 pushes the current operator, 0
            // pops a matching bracket pair, and 1 applies the top operator to the two top operands
            // and re-examines the current one. For "2+3*4", "*" outranks "+" and is pushed, then
            // the closing ")" applies 3*4 = 12 and then 2+12, giving "14".
            string strExp = "(" + p_Expression.Trim() + ")";
            // Notes between @ marks are stripped here as well, so callers may pass formulas that
            // still carry them.
            strExp = GetWffs_ClearSMInfo(strExp);
			Stack T1=new Stack();
			Stack T2=new Stack();
			int i=0;
 			
			while(i<strExp.Length)
			{
				if(strExp[i]=='+'||strExp[i]=='-'||strExp[i]=='*'||strExp[i]=='/'||
                    strExp[i] == '('||strExp[i] == ')'||strExp[i] == '['||strExp[i] == ']')
				{
                    string SCur = strExp[i].ToString();   //存储符号而不是数值
					if(T1.Count>0)
					{
						string SPri=(string)T1.Peek();
						int r=ComparePrior(SPri,SCur);
						if(r==-1)//当前符号优先
						{
							T1.Push(SCur);
						}
						else if(r==0)//分配到对应的处理方法后将相同的符号脱栈
						{
							T1.Pop();
						}
						else if(r==1)//与栈内符号交换
						{
							string p_Oper=(string)T1.Pop();
                            string p_A, p_B;
                            // With fewer than two operands, each missing one counts as "0", which
                            // makes a leading minus work as negation: "(-5)" reduces to 0-5 =
                            // "-5".
                            if (T2.Count > 1)
                            {
                                p_B = T2.Pop().ToString();
                                p_A = T2.Pop().ToString();
                            }
                            else
                            {
                                if(T2.Count>0) p_B = T2.Pop().ToString(); else p_B = "0";
                                p_A="0";
                            }
							T2.Push(OperateAB(p_A,p_B,p_Oper));
							// i-- makes the next pass see the same operator again, so one incoming
							// operator can reduce several stacked ones in turn.
							i--;//当前符号再与栈顶比较
						}
					}
					else
						T1.Push(SCur);
				}
				else
				{
					int z;
					for(z=i;z<strExp.Length;z++)
					{
                        if (strExp[z] == '+' || strExp[z] == '-' || strExp[z] == '*' || strExp[z] == '/' ||
                            strExp[z] == '(' || strExp[z] == ')' || strExp[z] == '[' || strExp[z] == ']') break;
                        
					}
                    //防止里面写了00进行计算
                    double dOutput = ToDouble(strExp.Substring(i,z - i));
					// Values smaller than 0.0001 in magnitude are stored as exactly 0 before being
					// pushed as text.
					if(System.Math.Abs(dOutput)<0.0001)
					{
						dOutput=0;
					}
                    string SCur = dOutput.ToString();   //存储字符而不是数值
					T2.Push(SCur);
					// i is set to the last character of the operand, so the shared i++ lands on
					// the following operator.
					i=z-1;
				}
				i++;
			}

            try
            {
                // The result is the top operand. An empty or bracket-only expression leaves T2
                // empty, so Peek throws and "" is returned.
                return T2.Peek().ToString();
            }
            catch { return ""; }
		}

        /// <summary>
		/// 符号级别的比较
		/// </summary>
		/// <param name="A"></param>
		/// <param name="B"></param>
		/// <returns></returns>
		public static int ComparePrior(string p_A,string p_B)
		{
			// Returns how the operator on top of the stack (p_A) relates to the incoming one
			// (p_B): 1 means apply the top first, -1 means push the incoming one, and 0 means the
			// pair are matching brackets to discard. * and / outrank + and -. Equal ranks return
			// 1, so operators apply left to right: "8-3-2" gives 3. An incoming "(" or "[" always
			// pushes, ")" pairs with "(", and "]" pairs with "[". Any pair not listed returns -1.
			int iReturn=-1;
			if(p_A=="+")
			{
                 if(p_B=="+")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="-") 
                 {
                     iReturn=1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=-1;    
                 }
                 else if(p_B=="/")
                 {
                     iReturn=-1;    
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;  
                 }
                 else if(p_B==")")
                 {
                     iReturn=1;     
                 }
                 else if(p_B=="[")
                 {
                     iReturn=-1;  
                 }
                 else if(p_B=="]")
                 {
                     iReturn=1;     
                 }
			}
			else if(p_A=="-")
			{
				 if(p_B=="+")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=-1;    
                 }
                 else if(p_B=="/")
                 {
                     iReturn=-1;    
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;  
                 }
                 else if(p_B==")")
                 {
                     iReturn=1;     
                 }
                else if(p_B=="[")
                {
                    iReturn=-1;  
                }
                else if(p_B=="]")
                {
                    iReturn=1;     
                }
			}
			else if(p_A=="*")
			{
				 if(p_B=="+")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=1;     
                 }
                 else if(p_B=="/")
                 {
                     iReturn=1;     
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;  
                 }
                 else if(p_B==")")
                 {
                     iReturn=1;     
                 }
                else if(p_B=="[")
                {
                    iReturn=-1;  
                }
                else if(p_B=="]")
                {
                    iReturn=1;     
                }
			}
			else if(p_A=="/")
			{
				 if(p_B=="+")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=1;     
                 }
                 else if(p_B=="/")
                 {
                     iReturn=1;     
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;  
                 }
                 else if(p_B==")")
                 {
                     iReturn=1;     
                 }
                else if(p_B=="[")
                {
                    iReturn=-1;  
                }
                else if(p_B=="]")
                {
                    iReturn=1;     
                }
			}
			else if(p_A=="(")
			{
				 if(p_B=="+")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="/")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B==")")
                 {
                     iReturn=0;   
                 }
               else if(p_B=="[")
               {
                   iReturn=-1;  
               }
               else if(p_B=="]")
               {
                   iReturn=-1;     
               }
			}
			else if(p_A==")")
			{
				 if(p_B=="+")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="/")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="(")
                 {
                     iReturn=0;
                 }
                 else if(p_B==")")
                 {
                     iReturn=-1;     
                 }
               else if(p_B=="[")
               {
                   iReturn=-1;  
               }
               else if(p_B=="]")
               {
                   iReturn=-1;     
               }
			}
			else if(p_A=="[")
			{
				 if(p_B=="+")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="/")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;
                 }
                 else if(p_B==")")
                 {
                     iReturn=-1;     
                 }
               else if(p_B=="[")
               {
                   iReturn=-1;  
               }
               else if(p_B=="]")
               {
                   iReturn=0;     
               }
			}
			else if(p_A=="]")
			{
				 if(p_B=="+")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="-")
                 {
                     iReturn=-1;
                 }
                 else if(p_B=="*")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="/")
                 {
                     iReturn=-1;     
                 }
                 else if(p_B=="(")
                 {
                     iReturn=-1;
                 }
                 else if(p_B==")")
                 {
                     iReturn=-1;     
                 }
               else if(p_B=="[")
               {
                   iReturn=0;  
               }
               else if(p_B=="]")
               {
                   iReturn=-1;     
               }
			}
			return iReturn;
		}
        /// <summary>
		/// 做数学运算
		/// </summary>
		/// <param name="A"></param>
		/// <param name="B"></param>
		/// <param name="C"></param>
		/// <returns></returns>
		public static string OperateAB(string p_A,string p_B,string p_Oper)
		{
            // Applies one operator to two operand strings parsed as decimal and returns the result
            // as text. Besides + - * /, the comparison operators and && and || return "1" or "0".
            // && treats any non-zero value as true, while || needs a value exactly equal to 1, so
            // 2 || 0 gives "0". An operator not listed leaves the result "0".
            if (p_A == null || p_B == null)
            {
                return null;
            }
			decimal r=0;
            
			
			decimal j,k;
			try
			{
				// decimal.Parse accepts "14.75" but throws on "" or letters, and "/" by zero
				// throws as well; those cases go to the catch below.
				j=decimal.Parse(p_A);
				k=decimal.Parse(p_B);

					if(p_Oper=="+")
					{
						r=j+k;
					}
					else if(p_Oper=="-")
					{
						r=j-k;    
					}
					else if(p_Oper=="*")
					{
						r=j*k;    
					}
					else if(p_Oper=="/")
					{
						r =j/k;     
					}
					else if(p_Oper==">=")
					{
						r =j >= k ? 1:0;     
					}
						else if(p_Oper=="<=")
					{
						r =j <= k ? 1:0;     
					}
						else if(p_Oper==">")
					{
						r =j > k ? 1:0;     
					}
						else if(p_Oper=="<")
					{
						r =j < k ? 1:0;     
					}
						else if(p_Oper=="!=")
					{
						r =j != k ? 1:0;     
					}
						else if(p_Oper=="==")
					{
						r =j == k ? 1:0;     
					}
						else if(p_Oper=="&&")
					{
						if( j != 0 && k != 0)
						{
							r =1;     
						}
						else
						{
							r =0;
						}
					}
						else if(p_Oper=="||")
					{
						if( j == 1 || k == 1)
						{
							r =1;     
						}
						else
						{
							r =0;     
						}
					}

				return r.ToString();
			}
			catch
			{
					// When either side is not a number, "+" joins the two texts ("A" and "B" give
					// "AB"), "==" and "!=" compare them as text, and every other operator gives
					// "".
					if(p_Oper=="+")
					{
						return p_A+p_B;    
					}
					else if(p_Oper=="==")
					{
						return p_A==p_B ? "1":"0";    
					}
					else if(p_Oper=="!=")
					{
						return p_A!=p_B ? "1":"0";    
					}
	
				return "";
			}
		}
        /// <summary>
        /// 得到不带单位信息的表达式
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <returns></returns>
        public static string GetWffs_ClearSMInfo(string p_wffs)
        {
            // Removes every @...@ note, markers included, and repeats until no "@" remains:
            // "L@len@+5" gives "L+5".
            string tempWffs = p_wffs;
            int index = tempWffs.IndexOf("@");
            while (index >= 0)
            {
                tempWffs = GetWffs_ClearSMInfo(tempWffs, index);
                index = tempWffs.IndexOf("@");
            }            
            return tempWffs;
        }
        /// <summary>
        /// 得到不带单位信息的表达式
        /// </summary>
        /// <param name="p_wffs"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public static string GetWffs_ClearSMInfo(string p_wffs, int p_index)
        {
            // Looks for the next "@" after p_index. Without one, EndIndex stays at p_index and
            // only the lone "@" is removed, so "A@B" becomes "AB".
            string tempWffs = p_wffs;
            int EndIndex = p_index;
            string tempStr = ""; //存储字符串
            //首先查找结束位置
            for (int i = p_index + 1; i < tempWffs.Length; i++)
            {
                tempStr = tempWffs.Substring(i, 1);
                if (tempStr == "@")
                {
                    EndIndex = i;
                    break;
                }
            }
            // Both branches give the same result: the text before p_index joined to the text after
            // EndIndex.
            if (p_index > 0)
                tempWffs = tempWffs.Substring(0, p_index) + tempWffs.Substring(EndIndex + 1);
            else
                tempWffs = tempWffs.Substring(EndIndex + 1);
            return tempWffs;
        }
        /// <summary>
        /// 获得制定目录下的文件名
        /// </summary>
        /// <param name="p_Dir"></param>
        /// <returns></returns>
        public static string[] GetAllFilesInDir(string p_Dir)
        {
            // Only files directly in the folder are returned, without subfolders. A missing folder
            // gives an empty array rather than an exception.
            if (Directory.Exists(p_Dir))
            {
                return Directory.GetFiles(p_Dir);
            }
            else  return new string[0];
        }
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="p_Dir">需要压缩的文件夹</param>
        /// <param name="p_ZipToFileName">保存为的文件名</param>
        public static bool ZipFile(string p_Dir, string p_ZipToFileName)     //第一个为压缩文件夹下的所有文件，第二个为压缩后文件名
        {
            // Writes every top-level file of p_Dir into one archive at compression level 9. Each
            // entry is stored under its bare file name, so files in subfolders are not included
            // and the archive has no folder structure. The entry's size and CRC-32 are set before
            // PutNextEntry, and then the data is written. Any exception returns false.
            try
            {
                string[] fileList = GetAllFilesInDir(p_Dir);
                Crc32 crc32 = new Crc32();
                ZipOutputStream s = new ZipOutputStream(File.Create(p_ZipToFileName));
                s.SetLevel(9);        // 压缩质量和压缩速度的平衡点

                foreach (string file in fileList)
                {
                    FileStream fs = File.OpenRead(file);
                    // Each file is read whole into one buffer, so memory use grows with the
                    // largest file.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    string tempfile = file.Replace((p_Dir+"\\"), "");
                    ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(file));

                    entry.DateTime = DateTime.Now;
                    entry.Size = fs.Length;
                    fs.Close();
                    crc32.Reset();
                    crc32.Update(buffer);
                    entry.Crc = crc32.Value;
                    s.PutNextEntry(entry);
                    s.Write(buffer, 0, buffer.Length);
                }

                s.Finish();
                s.Close();
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="p_ZipFileName">压缩文件名</param>
        /// <param name="p_UnZipDir">解压到的目录，不存在时新建文件夹</param>
        /// <returns></returns>
        public static bool UnZipFile(string p_ZipFileName, string p_UnZipDir)
        {
            // The archive is opened outside the try, so a missing or unreadable zip file throws to
            // the caller instead of returning false.
            ZipInputStream s = new ZipInputStream(File.OpenRead(p_ZipFileName));
            try
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = p_UnZipDir;
                    string pathToZip = theEntry.Name;
                    string fileName = directoryName + "\\" + pathToZip;
                    string baseFullPath = System.IO.Path.GetFullPath(directoryName + "\\");
                    string entryFullPath = System.IO.Path.GetFullPath(fileName);
                    // Each entry's full target path must start with the full path of the target
                    // folder. A name that climbs out, such as "..\x.txt", is skipped and nothing
                    // is written for it.
                    if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // Folders are created as needed, including nested ones named inside the entry.
                    if (!Directory.Exists(System.IO.Path.GetDirectoryName(fileName)))
                    {
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
                    }

                    if (pathToZip != string.Empty)
                    {
                        // Entries named Thumbs.db in any letter case are skipped, but only when
                        // the name has no folder part.
                        if (pathToZip.ToUpper() != "THUMBS.DB")
                        {
                            FileStream streamWriter = File.Create(entryFullPath);
                            // Data is copied in 2048-byte chunks until Read returns 0, which ends
                            // the current entry.
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                        }
                    }
                }
                s.Close();
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 获得规范的重量值
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_fileName"></param>
        /// <returns></returns>
        public static string GetRulerValue(string p_name, string p_fileName)
        {
            // Returns the Value attribute of the first child of the root whose Name attribute
            // equals p_name, or "" when the file is missing or nothing matches. Every child is
            // cast to XmlElement and is expected to carry a Name attribute. The null XmlResolver
            // stops external DTDs and entities from being resolved.
            string rValue = "";
            if (File.Exists(p_fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(p_fileName);
                XmlElement docEle = doc.DocumentElement;
                foreach (object obj in docEle.ChildNodes)
                {
                    XmlElement ele = (XmlElement)obj;
                    if (ele.Attributes["Name"].InnerText == p_name)
                    {
                        rValue = ele.Attributes["Value"].InnerText;
                        break;
                    }
                }
            }
            return rValue;
        }
        /// <summary>
        /// 获得规范的重量值
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_fileName"></param>
        /// <returns></returns>
        public static string GetRulerValue(string p_name, string p_standard, string p_path)
        {
            string rVal = "";
            string p_fileName = "";
            // Only two standards are mapped to rule file names; any other value leaves the file
            // name empty.
            if (p_standard == enumStandard.图集00G101.ToString())
            {
                p_fileName = "Ruler00G101.xml";
            }
            else if (p_standard == enumStandard.图集03G101.ToString())
            {
                p_fileName = "Ruler03G101.xml";
            }
            // The project folder keeps its own copy of the rule file. The system copy under Path
            // is copied in only when the project has none, so later edits in the project copy are
            // what get read.
            if (!File.Exists(p_path + p_fileName)) File.Copy(Path + "System\\" + p_fileName, p_path + p_fileName,true);
            rVal = GetRulerValue(p_name, p_path + p_fileName);
            // A name missing from the project copy is looked up again in the system copy.
            if (rVal == "")
                rVal = GetRulerValue(p_name, Path + "System\\" + p_fileName);
            return rVal;
        }
        /// <summary>
        /// 获得标准对象的数据
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_standard"></param>
        /// <param name="p_path"></param>
        /// <returns></returns>
        public static string GetRulerValue(ArrayList p_list, string p_name, string p_standard, string p_path)
        {

            string rVal = "";//获得值
            rVal = GetRulerValue(p_name, p_standard, p_path);//获得返回的字符串
            // A rule value of the form MAX(a,b,...) or MIN(a,b,...) picks one of its listed
            // expressions. Each part gets parameter values, is evaluated and is truncated to an
            // integer. The expression text, not the number, with the largest or smallest value is
            // returned: "MAX(30*d,500)" with d = 25 compares 750 and 500 and returns "30*25".
            if (rVal.IndexOf("MAX",0) >= 0)
            {
                int j = rVal.IndexOf("MAX", 0);
                // The cut expects the value to start with the keyword: it skips the four
                // characters "MAX(" and drops the final ")". For "MAX(30*d,500)" it keeps
                // "30*d,500".
                rVal = rVal.Substring(j + 4, rVal.Length - 5);
                string[] strTags = rVal.Split(new char[] { ',' });
                int maxValue = 0;
                string curValue = "";
                for (int i = 0; i < strTags.Length; i++)
                {
                    curValue = GetWffsBySwapPara(p_list, strTags[i]);//对函数中的数字同时的进行替换
                    curValue = GetWffsBySwapPara(p_list, curValue);
                    // Substitution runs twice on each part before evaluation. Only a value above
                    // the running maximum, which starts at 0, replaces the result.
                    int curV = ToInt(CalExpression(curValue));
                    if (curV > maxValue)
                    {
                        maxValue = curV;
                        rVal = curValue;
                    }
                }
            }
            else if (rVal.IndexOf("MIN", 0) >= 0)
            {
                int j = rVal.IndexOf("MIN", 0);
                // "MIN(" is cut the same way.
                rVal = rVal.Substring(j + 4, rVal.Length - 5);
                string[] strTags = rVal.Split(new char[] { ',' });
                // The running minimum starts at 9999, so a part must evaluate below that to be
                // chosen.
                int minValue = 9999;
                string curValue = "";
                for (int i = 0; i < strTags.Length; i++)
                {
                    curValue = GetWffsBySwapPara(p_list, strTags[i]);//对函数中的数字同时的进行替换
                    curValue = GetWffsBySwapPara(p_list, curValue);
                    int curV = ToInt(CalExpression(curValue));
                    if (curV < minValue)
                    {
                        minValue = curV;
                        rVal = curValue;
                    }
                }
            }
            else
            {
                // A plain value is returned as a formula with parameters substituted, not
                // evaluated.
                rVal = GetWffsBySwapPara(p_list, rVal);//
                rVal = GetWffsBySwapPara(p_list, rVal);//对函数中的数字同时的进行替换
            }
            return rVal;
        }

        /// <summary>
        /// 得到与指定钢筋规格相同的根数
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_compareTagStr"></param>
        /// <returns></returns>
        public static int GetSameJCount(PE.GJ.clsTagJ p_tagJ, string p_compareTagStr)
        {
            // Parses p_compareTagStr into its bar entries and adds up Num for every entry that has
            // the same Rate (ignoring letter case), Dia and NoMaoCount as p_tagJ and a compatible
            // Loc. An empty string gives 0.
            if (p_compareTagStr == "") return 0;
            PE.Format.clsTag tempTag = new PE.Format.clsTag(p_compareTagStr);
            PE.GJ.clsTagJs tagJList = tempTag.TagJList;//获得标注的钢筋数组
            int rtValue = 0; 
            for (int i = 0; i < tagJList.Count; i++)
            { 
                if (tagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tagJList[i].Dia == p_tagJ.Dia 
                    && tagJList[i].NoMaoCount == p_tagJ.NoMaoCount)
                { 
                        // Loc matches when the two are equal, or when both are 1 or less, so Loc 0
                        // and Loc 1 count as the same position.
                        if (tagJList[i].Loc == p_tagJ.Loc) rtValue += tagJList[i].Num;
                        else if (tagJList[i].Loc <= 1 && p_tagJ.Loc <= 1) rtValue += tagJList[i].Num;
                }
            }
            return rtValue;
        }
        /// <summary>
        /// 得到与指定钢筋规格相同的根数（不考虑钢筋的级别）
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_compareTagStr"></param>
        /// <returns></returns>
        public static int GetSameJCount_NoCompareKind(PE.GJ.clsTagJ p_tagJ, string p_compareTagStr)
        {
            if (p_compareTagStr == "") return 0;
            PE.Format.clsTag tempTag = new PE.Format.clsTag(p_compareTagStr);
            PE.GJ.clsTagJs tagJList = tempTag.TagJList;//获得标注的钢筋数组
            int rtValue = 0; 
            for (int i = 0; i < tagJList.Count; i++)
            { 
                // Same as GetSameJCount, but without the NoMaoCount test.
                if (tagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tagJList[i].Dia == p_tagJ.Dia)
                {
                    if (tagJList[i].Loc == p_tagJ.Loc) rtValue += tagJList[i].Num;
                    else if (tagJList[i].Loc <= 1 && p_tagJ.Loc <= 1) rtValue += tagJList[i].Num;
                }
            }
            return rtValue;
        }
        /// <summary>
        /// 得到与指定钢筋规格相同的根数(用于下铁)
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_compareTagStr"></param>
        /// <returns></returns>
        public static int GetSameJCount_Down(PE.GJ.clsTagJ p_tagJ, string p_compareTagStr)
        {
            if (p_compareTagStr == "") return 0;
            PE.Format.clsTag tempTag = new PE.Format.clsTag(p_compareTagStr);
            PE.GJ.clsTagJs tagJList = tempTag.TagJList;//获得标注的钢筋数组
            int rtValue = 0;
            for (int i = 0; i < tagJList.Count; i++)
            {
                if (tagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tagJList[i].Dia == p_tagJ.Dia && tagJList[i].NoMaoCount == p_tagJ.NoMaoCount)
                {
                    // An unequal Loc still matches here when each entry sits at its own EndLevel.
                    if (tagJList[i].Loc == p_tagJ.Loc) 
                    {
                        rtValue += tagJList[i].Num;
                    }
                    else if (tagJList[i].Loc == tagJList[i].EndLevel && p_tagJ.Loc == p_tagJ.EndLevel)
                    {
                        rtValue += tagJList[i].Num;
                    }
                }
            }
            return rtValue;
        }
        /// <summary>
        /// 得到与指定钢筋规格相同的根数
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_compareTagStr"></param>
        /// <returns></returns>
        public static int GetSameJCount(PE.GJ.clsTagJ p_tagJ, PE.GJ.clsTagJ p_compareTagJ)
        {
            // Single-entry form: returns p_compareTagJ.Num under the same Rate, Dia, NoMaoCount
            // and Loc rules, and 0 otherwise.
            int rtValue = 0;
            if (p_compareTagJ.Rate.ToUpper() == p_tagJ.Rate.ToUpper() && p_compareTagJ.Dia == p_tagJ.Dia 
                && p_compareTagJ.NoMaoCount == p_tagJ.NoMaoCount) 
            {
                if (p_compareTagJ.Loc == p_tagJ.Loc) rtValue = p_compareTagJ.Num;
                else if (p_compareTagJ.Loc <= 1 && p_tagJ.Loc <= 1) rtValue = p_compareTagJ.Num;
            }
            return rtValue;
        }

        /// <summary>
        /// 得到指定的钢筋规格集合
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_compareTagStr"></param>
        /// <returns></returns>
        public static PE.GJ.clsTagJ GetSameTagJ(PE.GJ.clsTagJ p_tagJ, string p_compareTagStr)
        {
            // Returns the first matching entry under the GetSameJCount rules. With no match, the
            // result is a new default clsTagJ rather than null.
            PE.GJ.clsTagJ rtTagJ = new PE.GJ.clsTagJ();
            PE.Format.clsTag tempTag = new PE.Format.clsTag(p_compareTagStr);
            PE.GJ.clsTagJs tagJList = tempTag.TagJList;//获得标注的钢筋数组
            for (int i = 0; i < tagJList.Count; i++)
            {
                if (tagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tagJList[i].Dia == p_tagJ.Dia 
                    && tagJList[i].NoMaoCount == p_tagJ.NoMaoCount) 
                {
                    if (tagJList[i].Loc == p_tagJ.Loc)
                    {
                        rtTagJ = tagJList[i];
                        break;
                    }
                    else if (tagJList[i].Loc <= 1 && p_tagJ.Loc <= 1)
                    {
                        rtTagJ = tagJList[i];
                        break;
                    }
                }
            }
            return rtTagJ;
        }
        /// <summary>
        /// 得到指定的钢筋规格集合（不考虑钢筋级别）
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_compareTagStr"></param>
        /// <returns></returns>
        public static PE.GJ.clsTagJ GetSameTagJ_NoCompareKind(PE.GJ.clsTagJ p_tagJ, string p_compareTagStr)
        {
            PE.GJ.clsTagJ rtTagJ = new PE.GJ.clsTagJ();
            PE.Format.clsTag tempTag = new PE.Format.clsTag(p_compareTagStr);
            PE.GJ.clsTagJs tagJList = tempTag.TagJList;//获得标注的钢筋数组
            for (int i = 0; i < tagJList.Count; i++)
            {
                // Uses the same test as GetSameTagJ, NoMaoCount included.
                if (tagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tagJList[i].Dia == p_tagJ.Dia
                    && tagJList[i].NoMaoCount == p_tagJ.NoMaoCount)
                {
                    if (tagJList[i].Loc == p_tagJ.Loc)
                    {
                        rtTagJ = tagJList[i];
                        break;
                    }
                    else if (tagJList[i].Loc <= 1 && p_tagJ.Loc <= 1)
                    {
                        rtTagJ = tagJList[i];
                        break;
                    }
                }
            }
            return rtTagJ;
        }

        /// <summary>
        /// 根据指定的属性名以及属性值获得元素
        /// </summary>
        /// <param name="p_ele"></param>
        /// <param name="p_attribleName"></param>
        /// <param name="p_attribleValue"></param>
        /// <returns></returns>
        public static XmlElement GetElementByAttrible(XmlElement p_ele, string p_attribleName, string p_attribleValue)
        {
            // Searches the element's descendants depth-first, checking each child before its own
            // subtree, and returns the first whose attribute equals p_attribleValue, or null.
            // p_ele itself is not tested. Every child node is cast to XmlElement, so a text or
            // comment node in the tree makes the cast throw.
            for (int i = 0; i < p_ele.ChildNodes.Count; i++)
            {
                if (p_ele.ChildNodes[i].Attributes[p_attribleName] != null && 
                   p_ele.ChildNodes[i].Attributes[p_attribleName].InnerText == p_attribleValue)
                {
                    return (XmlElement)p_ele.ChildNodes[i];
                }
                else
                {
                    // The recursive result has already passed the attribute test inside the call,
                    // so the repeated check here only filters out null.
                    XmlElement tempEle = GetElementByAttrible((XmlElement)p_ele.ChildNodes[i], p_attribleName, p_attribleValue);
                    if (tempEle != null && tempEle.Attributes[p_attribleName] != null && tempEle.Attributes[p_attribleName].InnerText == p_attribleValue)
                        return tempEle;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据板小构件代码获得类型名称
        /// </summary>
        /// <param name="p_smallCode"></param>
        /// <returns></returns>
        public static string GetModelNameBySmallCode(string p_smallCode)
        {
            // Reads IcoDir.xml under Path and finds the element whose Name is "板模型图元" anywhere in
            // the tree. It returns the first child name whose part after the first "-" equals
            // p_smallCode, so "X-12" matches code "12". A missing file or no match gives "".
            string filePath = m_path + @"System\IcoDir.xml";
            if (File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlElement dirEle = GetElementByAttrible(doc.DocumentElement, "Name", "板模型图元");
                for (int i = 0; i < dirEle.ChildNodes.Count; i++)
                {
                    string nameStr = dirEle.ChildNodes[i].Attributes["Name"].InnerText;
                    // Only the second part of the split is compared, so a name like "X-12-3"
                    // matches on "12" alone.
                    string[] tempStrs = nameStr.Split(new Char[] { '-' });
                    if (tempStrs.Length > 1 && tempStrs[1] == p_smallCode)
                    {
                        return dirEle.ChildNodes[i].Attributes["Name"].InnerText;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// 获得文件夹下的子结点
        /// </summary>
        /// <param name="p_DirName"></param>
        /// <returns></returns>
        public static string GetChildIcoString(string p_DirName)
        {
            // Joins the Name of every child of the element named p_DirName with "|", for example
            // "A|B|C", with no trailing separator. A missing file or element gives "".
            string rtString = "";
            string filePath = m_path + @"System\IcoDir.xml";
            if (File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlElement dirEle = GetElementByAttrible(doc.DocumentElement, "Name", p_DirName);
                if (dirEle != null)
                {
                    for (int i = 0; i < dirEle.ChildNodes.Count; i++)
                    {
                        if (rtString != "")
                            rtString = rtString + "|" + dirEle.ChildNodes[i].Attributes["Name"].InnerText;
                        else
                            rtString = dirEle.ChildNodes[i].Attributes["Name"].InnerText;
                    }
                }
            }
            return rtString;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_startWffs"></param>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public static int GetJNum(string p_caleKind, int p_Lf, PE.GJ.clsTagJ p_tagJ)
        { 
            // Counts rows along p_Lf at the tag's JMSpace, then applies one adjustment: DelNum is
            // subtracted when positive, and only otherwise is a positive AddNum added. For
            // example, 15 rows with DelNum 2 and AddNum 3 give 13.
            int p_Num = GetJNum(p_caleKind, p_Lf, p_tagJ.JMSpace);
            if (p_tagJ.DelNum > 0) p_Num = p_Num - p_tagJ.DelNum;
            else if (p_tagJ.AddNum > 0) p_Num = p_Num + p_tagJ.AddNum;
            return p_Num;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_startWffs"></param>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public static int GetJNum_FJM(string p_caleKind, int p_Lf, PE.GJ.clsTagJ p_tagJ)
        {
            // Applies the same adjustment to a count taken at FJMSpace.
            int p_Num = GetJNum(p_caleKind, p_Lf, p_tagJ.FJMSpace);
            if (p_tagJ.DelNum > 0)  p_Num = p_Num - p_tagJ.DelNum; 
            else if (p_tagJ.AddNum > 0) p_Num = p_Num + p_tagJ.AddNum;
            return p_Num;
        }

        /// <summary>
        ///
        /// </summary>
        public static int GetJNum(string p_caleKind, int p_Lf, int p_space)
        {
            // Turns a length and a spacing into a count by one of nine kinds: INT truncates, JW
            // rounds up and ROUND rounds half away from zero, each optionally followed by +1 or
            // -1. A zero length returns 0, a zero spacing is treated as 200, and an unknown kind
            // returns 0. For ("进位+1", 2950, 200), 14.75 rounds up to 15, and adding 1 gives 16.
            if (p_Lf == 0) return 0;
            if (p_space == 0) p_space = 200;
            double l = (double)(p_Lf) / p_space;
            int p_Num = 0;
            if (p_caleKind == "四舍五入")
            {
                p_Num = clsPub.ROUND(l);
            }
            else if (p_caleKind == "进位")
            {
                p_Num = clsPub.JW(l);
            }
            else if (p_caleKind == "取整")
            {
                p_Num = clsPub.INT(l);
            }
            else if (p_caleKind == "四舍五入+1")
            {
                p_Num = clsPub.ROUND(l) + 1;
            }
            else if (p_caleKind == "进位+1")
            {
                p_Num = clsPub.JW(l) + 1;
            }
            else if (p_caleKind == "取整+1")
            {
                p_Num = clsPub.INT(l) + 1;
            }
            else if (p_caleKind == "四舍五入-1")
            {
                p_Num = clsPub.ROUND(l) - 1;
            }
            else if (p_caleKind == "进位-1")
            {
                p_Num = clsPub.JW(l) - 1;
            }
            else if (p_caleKind == "取整-1")
            {
                p_Num = clsPub.INT(l) - 1;
            }
            return p_Num;
        }

        /// <summary>
        /// 得到矩形箍筋（拉筋）的长度
        /// </summary>
        /// <param name="p_W"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_dia"></param>
        /// <returns></returns>
        public static int GetLen_rectangleGuJ(int p_Side, int p_BHC,PE.GJ.clsTagJ p_tagJ)
        {
            return GetLen_rectangleGuJ(p_Side, p_BHC, p_tagJ.Dia);
        }
        /// <summary>
        /// 得到矩形箍筋（拉筋）的长度
        /// </summary>
        /// <param name="p_W"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_dia"></param>
        /// <returns></returns>
        public static int GetLen_rectangleGuJ(int p_Side, int p_BHC, double p_Dia)
        {
            // Side minus cover on both sides, plus Num_AddDia from the active work times the bar
            // diameter, rounded: with Num_AddDia 8 and diameter 10, 300 - 2×25 + 8×10 = 330. ToInt
            // reads only the leading digits of the parameter, so a non-numeric value adds nothing.
            double l = p_Side - 2 * p_BHC + ToInt(m_activeWork.GetWorkParaValue("Num_AddDia")) * p_Dia;
            return ROUND(l);
        }
        /// <summary>
        /// 得到板模型字符串
        /// </summary>
        /// <returns></returns>
        public static string GetBModelString()
        {
            // Same lookup as GetModelNameBySmallCode, but returns every child name of that element
            // followed by "|". Two children give "A|B|", with a trailing separator, unlike
            // GetChildIcoString.
            string filePath = Path + @"System\IcoDir.xml";
            string rtString = "";
            if (File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlElement dirEle = GetElementByAttrible(doc.DocumentElement, "Name", "板模型图元");
                if (dirEle != null)
                {
                    for (int i = 0; i < dirEle.ChildNodes.Count; i++)
                    {
                        rtString = rtString + dirEle.ChildNodes[i].Attributes["Name"].InnerText + "|";
                    }
                }
            }
            return rtString;
        }
        /// <summary>
        /// 得到箍筋包含肢数 
        /// </summary>
        /// <returns></returns>
        public static int GetGuJIncludeNum(int p_ramus,int p_ZJNum)
        {
            // Maps a limb count and a bar count to a number, after raising a bar count below 2 to
            // 2. For 4 or 5 limbs, bar counts 2 to 5 map to themselves and 6, 7 and 8 map to 4, 5
            // and 6. For 6 or 7 limbs the result is half the bar count, and for 8 or 9 a third,
            // truncated, whenever that exceeds 2. Every other case returns 2, for example 4 limbs
            // with 9 bars, or 6 limbs with 5 bars (5/2 = 2).
            int p_retNum;
            //设置最小值
            if (p_ZJNum < 2) p_ZJNum = 2;
            p_retNum = 2;
            if (p_ramus == 4 || p_ramus == 5)
            {
                if (p_ZJNum == 2) p_retNum = 2;
                else if (p_ZJNum == 3) p_retNum = 3;
                else if (p_ZJNum == 4) p_retNum = 4;
                else if (p_ZJNum == 5) p_retNum = 5;
                else if (p_ZJNum == 6) p_retNum = 4;
                else if (p_ZJNum == 7) p_retNum = 5;
                else if (p_ZJNum == 8) p_retNum = 6;
            }
            else if (p_ramus == 6 || p_ramus == 7)
            {
                if (p_ZJNum / 2 > 2) p_retNum = p_ZJNum / 2;
                else p_retNum = 2;
            }
            else if (p_ramus == 8 || p_ramus == 9)
            {
                if (p_ZJNum / 3 > 2) p_retNum = p_ZJNum / 3;
                else p_retNum = 2;
            }
            return p_retNum;
        }
        /// <summary>
        /// 取得数值
        /// </summary>
        /// <param name="p_string"></param>
        /// <param name="p_title"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public static int GetNumberByString(string p_string, char p_title, int p_index)
        {
            // Splits on p_title and converts the part at p_index with ToInt. An index past the end
            // gives 0, so ("100,200", ',', 1) gives 200 and index 2 gives 0.
            string[] Values = p_string.Split(new Char[] { p_title });
            if (p_index < Values.Length)
                return ToInt(Values[p_index]);
            else return 0;
        }

        /// <summary>
        /// 获得圆弧的长度
        /// </summary>
        /// <param name="p_R"></param>
        /// <param name="p_Angle"></param>
        /// <returns></returns>
        public static int GetArcLen(int p_R, int p_Angle)
        {
            // Computes 6.283 × R / 360 × angle and truncates toward zero: radius 100 and 90
            // degrees give 157.075, returned as 157.
            int len = (int)(6.283 * p_R / 360 * p_Angle);
            return len;
        }
        /// <summary>
        /// 获得拉筋的长度
        /// </summary>
        /// <param name="p_B"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_ramus"></param>
        /// <param name="p_ZJNum"></param>
        /// <param name="p_ZJMaxDia"></param>
        /// <param name="p_GuJDia"></param>
        /// <returns></returns>
        public static int GetB_GuJ(int p_B, int p_BHC, int p_ramus, int p_ZJNum, double p_ZJMaxDia, double p_GuJDia)
        {
            // Returns a stirrup width for a limb count and a count of bars along the side. For 2
            // limbs it is B minus both covers plus Num_AddDia × stirrup diameter. For more limbs,
            // the clear span less one bar diameter is scaled by a fraction chosen by the limb
            // count (and, for 4 limbs, by the bar count); then one bar diameter and the same
            // Num_AddDia term are added back. Limb counts other than 2, 4, 6, 8 and 10 give 0; the
            // AddGuJ callers reduce odd counts by one first.
            int Num = 0;
			int AddDia = ToInt(m_activeWork.GetWorkParaValue("Num_AddDia"));
            if (p_ramus == 2) Num = ROUND(p_B - 2 * p_BHC + p_GuJDia * AddDia);
            else if (p_ramus == 4)
            {
                // Example for 4 limbs and 4 bars, with B 300, cover 25, bar 20, stirrup 10 and
                // Num_AddDia 8: (300-50-20)×2/3 = 153.3, plus 20 and 80, rounds to 253.
                if (p_ZJNum == 4) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 2 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 5) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 3 / 4 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 6) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 3 / 5 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 7) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 2 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 8) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 5 / 7 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 9) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 5 / 8 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 10) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 2 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
                else Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 2 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
            }
            else if (p_ramus == 6) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 3 / 5 + p_ZJMaxDia + p_GuJDia * AddDia);
            else if (p_ramus == 8) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 4 / 7 + p_ZJMaxDia + p_GuJDia * AddDia);
            else if (p_ramus == 10) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 5 / 9 + p_ZJMaxDia + p_GuJDia * AddDia);
            return Num;
        }

        /// <summary>
        /// 获得拉筋的长度
        /// </summary>
        /// <param name="p_B"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_ramus"></param>
        /// <param name="p_ZJNum"></param>
        /// <param name="p_ZJMaxDia"></param>
        /// <param name="p_GuJDia"></param>
        /// <returns></returns>
        public static int GetB_GuJ_Inset(int p_B, int p_BHC, int p_ramus, int p_ZJNum, double p_ZJMaxDia, double p_GuJDia)
        {
            // Same shape as GetB_GuJ, with smaller fractions for 4 and 6 limbs. For 2 limbs the
            // diameter term uses a fixed factor of 2 rather than Num_AddDia; 8 and 10 limbs match
            // GetB_GuJ.
            int AddDia = ToInt(m_activeWork.GetWorkParaValue("Num_AddDia"));
            int Num = 0;
            if (p_ramus == 2) Num = ROUND(p_B - 2 * p_BHC + p_GuJDia * 2);
            else if (p_ramus == 4)
            {
                if (p_ZJNum == 4) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 1 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 5) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 2 / 4 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 6) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 1 / 5 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 7) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 1 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 8) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 3 / 7 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 9) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 2 / 8 + p_ZJMaxDia + p_GuJDia * AddDia);
                else if (p_ZJNum == 10) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 1 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
                else Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 1 / 3 + p_ZJMaxDia + p_GuJDia * AddDia);
            }
            else if (p_ramus == 6) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 1 / 5 + p_ZJMaxDia + p_GuJDia * AddDia);
            else if (p_ramus == 8) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 4 / 7 + p_ZJMaxDia + p_GuJDia * AddDia);
            else if (p_ramus == 10) Num = ROUND((p_B - 2 * p_BHC - p_ZJMaxDia) * 5 / 9 + p_ZJMaxDia + p_GuJDia * AddDia);
            return Num;
        }
        /// <summary>
        /// 获得吊筋模型数据
        /// </summary>
        /// <param name="p_W"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_standard"></param>
        /// <param name="p_rulerPath"></param>
        /// <returns></returns>
        public static PE.GJ.clsSingleJ GetDiaoJ(int p_W, int p_H, int p_BHC, PE.GJ.clsTagJ p_tagJ, string p_standard, string p_rulerPath)
        {
            // Builds one bar entry from a beam width and height. The parameter list holds only d,
            // the tag diameter, for the rule formula.
            System.Collections.ArrayList aLst = new System.Collections.ArrayList();
            PE.Para.clsBasePara p_para = new PE.Para.clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            aLst.Add(p_para);

            PE.GJ.clsSingleJ p_sj = new PE.GJ.clsSingleJ(p_tagJ);
            int Len_B = 0;
            // The sloped leg is the clear height divided by the sine of 60 degrees when the height
            // is over 800, and of 45 degrees otherwise, truncated. SIN(string) converts with 3.14,
            // so height 600 and cover 25 give 550 / 0.7068 ≈ 778.
            if (p_H > 800) Len_B = (int)((p_H - 2 * p_BHC) / clsPub.SIN("60"));
            else Len_B = (int)((p_H - 2 * p_BHC) / clsPub.SIN("45"));
            // The total span A is the width plus 50 on each side.
            int Len_All = p_W + 50 + 50;
            // The horizontal length comes from the rule named "吊筋水平段长度" with d substituted. strVal
            // stays as formula text for Wffs, while Len_A is its evaluated integer.
            string strVal = GetRulerValue(aLst, "吊筋水平段长度", p_standard, p_rulerPath);
            int Len_A = ToInt(CalExpression(strVal));

            p_sj.Name = "吊筋";
            p_sj.Rate = p_tagJ.Rate;
            p_sj.Dia = p_tagJ.Dia;
            p_sj.Num = p_tagJ.Num;
            // Wffs lists the pieces in order: horizontal, leg, 50, width, 50, leg, horizontal.
            p_sj.Wffs = strVal + "+" + Len_B.ToString() + "+50+" + p_W.ToString() + "+50+" + Len_B.ToString() + "+" + strVal;

            // Code carries A as the total span, B and C as the legs, and D and E as the horizontal
            // length.
            p_sj.Code = "400|A=" + Len_All.ToString() + ",B=" + Len_B.ToString() + ",C=" + Len_B.ToString() + ",D=" + Len_A.ToString() + ",E=" + Len_A.ToString();
            return p_sj;
        }
        /// <summary>
        /// 获得归属
        /// </summary>
        /// <param name="p_code"></param>
        /// <returns></returns>
        public static string GetWithCode(string p_code)
        {
            // Looks up Code.XML under Path and returns the Value attribute of the first child of
            // the root whose Code attribute equals p_code, or "" if the file or the code is
            // missing.
            string value = "";
            string filePath = Path + @"System\Code.XML";
            if (File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlElement docEle = doc.DocumentElement;
                foreach (object obj in docEle.ChildNodes)
                {
                    XmlElement ele = (XmlElement)obj;
                    if (ele.Attributes["Code"].InnerText == p_code)
                    {
                        value = ele.Attributes["Value"].InnerText;
                        break;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// 得到一段钢筋的排数
        /// </summary>
        /// <param name="p_dai"></param>
        /// <returns></returns>
        public static int GetLevel_Yao(int p_H, PE.GJ.clsTagJ p_tagJ)
        {            
            // A tag length under 500 is taken off the height; 500 or more leaves the full height.
            // The result is that length divided by the spacing (300 when the spacing is not
            // positive), minus one, with integer division in both branches. Height 1000, tag
            // length 0 and the default spacing give 1000/300 - 1 = 2.
            int l1 = p_tagJ.Len;
            int len = 0;
            if (l1 < 500)
            {
                len = p_H - l1;
            }
            else
                len = p_H;
            int intervel = p_tagJ.JMSpace;
            if (intervel <= 0)
                intervel = 300;// 系统默认为300
            int count = 0;
            if (len % intervel == 0)
                count = (int)len / intervel - 1;
            else
                count = (int)len / intervel - 1;
            return count;
        }
        /// <summary>
        /// 添加拉筋 这次对非加密区进行了重新的处理（12月24日）
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_L0"></param>
        /// <param name="p_B"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_DownJNum"></param>
        /// <param name="p_ZJDia"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_caleKind"></param>
        public static void AddGuJ_L(PE.GJ.clsJPackage p_package, int p_L0, int p_B, int p_H, int p_BHC, int p_DownJNum, double p_ZJDia
            , PE.GJ.clsTagJ p_tagJ, string p_caleKind1, string p_caleKind2, string p_JClass, string p_partsKind, string p_JRate)
        {
            // Splits a span into a dense zone at each end and a middle zone, then passes the
            // lengths to the int AddGuJ overload. With equal spacings there is no split: the whole
            // span less 100 is passed as the middle length.
            if (p_tagJ.FJMSpace == p_tagJ.JMSpace)
            {
                //非加密区间距也等于加密区的间距
                AddGuJ(p_package, 0, p_L0 - 100, 0, p_B, p_H, p_BHC, p_DownJNum, p_ZJDia, p_tagJ, p_caleKind1, p_caleKind2, p_JClass);
            }
            else
            {
                int L = 0;
                // The end length depends on the member kind. For "框支梁" it is 0.2 × span, at least
                // 1.5 × height. Otherwise it is 2 × height when p_JRate is "一级抗震" and 1.5 × height
                // for any other value.
                if (p_partsKind == "框支梁")
                {
                    L = (int)(0.2 * p_L0);
                    if (L < 1.5 * p_H) L = (int)(1.5 * p_H);
                }
                else
                {
                    if (p_JRate == "一级抗震") L = p_H * 2;
                    else L = (int)(p_H * 1.5);//各级抗震等级的加密长度计算方式不同
                } 
                // The end length is never below 500. A tag length over 100 replaces it at both
                // ends, and a positive NextLen then sets the second end on its own.
                if (L < 500) L = 500;
                int L1 = L; int L2 = L;  
                if (p_tagJ.Len > 100)
                {
                    L1 = p_tagJ.Len; L2 = p_tagJ.Len;  
                } 
                if (p_tagJ.NextLen > 0) L2 = p_tagJ.NextLen;
                // Example: span 6000, height 600 and another kind give 900 at each end and a
                // middle of 6000 - 1800 = 4200. The call passes 850, 4200 and 850, since 50 comes
                // off each end zone but is not added to the middle.
                int len = p_L0 - L1 - L2;
                AddGuJ(p_package, L1 - 50, len, L2 - 50, p_B, p_H, p_BHC, p_DownJNum, p_ZJDia, p_tagJ, p_caleKind1, p_caleKind2, p_JClass);
            }  
        }
        /// <summary>
        /// 添加拉筋 
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_L0"></param>
        /// <param name="p_B"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_DownJNum"></param>
        /// <param name="p_ZJDia"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_caleKind"></param>
        public static void AddGuJ(PE.GJ.clsJPackage p_package, string p_JMLen1,string p_FJMLen,string p_JMLen2, int p_B, int p_H, int p_BHC, int p_DownJNum, double p_ZJDia
            , PE.GJ.clsTagJ p_tagJ, string p_caleKind1,string p_caleKind2,string p_JClass)
        {
            // Expression-based form: lengths arrive as formula text, and each count keeps its
            // formula in NumWffs. It adds a tie bar entry when the limb count is odd and then the
            // closed stirrups, split into dense and non-dense entries when the two spacings
            // differ.
            int JCode_WID = 0;
            int JCode_HID = 0;
            if (p_tagJ.FJMSpace == p_tagJ.JMSpace)
            {
                //按同一的间距进行箍筋的排数计算
                int space = p_tagJ.JMSpace;
                // With equal spacings, the three lengths are summed and one count formula
                // "JW(total/space)+1" is built and evaluated.
                int JNumLen = ToInt(CalExpression(p_JMLen1)) + ToInt(CalExpression(p_JMLen2)) + ToInt(CalExpression(p_FJMLen));
                string p_NumWffs = GetNumWffs("进位+1", JNumLen.ToString(), space);
                int JNum_Result = ToInt(CalExpressionWithFun(p_NumWffs));
                //计算拉筋数量
                int ramus = p_tagJ.JMRamus;
                // Limb counts of 2 or less become 2. An odd count adds a single tie bar per row
                // and leaves an even count for closed stirrups, so 5 limbs give one tie bar plus
                // two stirrups.
                if (ramus <= 2) ramus = 2;
                if (ramus % 2 == 1)
                {
                    ramus -= 1;
                    //计算拉筋的长度
                    JCode_WID = GetLen_rectangleGuJ(p_B, p_BHC, p_tagJ);
                    PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                    m_ZJ.Name = "拉筋";
                    m_ZJ.Rate = p_tagJ.Rate;
                    m_ZJ.Dia = p_tagJ.Dia;
                    m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                    m_ZJ.Num = JNum_Result;
                    m_ZJ.NumWffs = p_NumWffs;
                    m_ZJ.Class = p_JClass + "G";
                    p_package.JCollection.Add(m_ZJ);
                }
                //增加箍筋
                JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
                JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                // Each row holds limbs/2 closed stirrups, so the count and its formula are
                // multiplied by that factor. With 4 limbs, "JW(5900/200)+1" becomes
                // "(JW(5900/200)+1)*2".
                int num_2 = ramus / 2;
                JNum_Result = JNum_Result * num_2;
                PE.GJ.clsSingleJ m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_GJ.Name = "箍筋";
                m_GJ.Rate = p_tagJ.Rate;
                m_GJ.Dia = p_tagJ.Dia;
                m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
                m_GJ.Num = JNum_Result;
                m_GJ.NumWffs = p_NumWffs;
                if (num_2 > 1)
                {
                    m_GJ.NumWffs = "(" + p_NumWffs + ")*" + num_2.ToString();
                }
                m_GJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_GJ);
            }
            else
            {
                int space = p_tagJ.JMSpace;

                // Dense count: each end length is divided by JMSpace using p_caleKind1, and the
                // two formulas are joined with "+". An end length that evaluates to 0 or less gets
                // "" from GetNumWffs.
                string p_NumWffs1 = GetNumWffs(p_caleKind1, p_JMLen1, space);
                p_NumWffs1 = p_NumWffs1 + "+" + GetNumWffs(p_caleKind1, p_JMLen2, space);
                int JNumLen_2 = ToInt(CalExpressionWithFun(p_NumWffs1));
                // The non-dense length is what the dense rows do not cover: the total length minus
                // the dense count × JMSpace. For example, ends of 850 and 850, a middle of 4200,
                // JMSpace 100 and kind "进位+1" give JW(8.5)+1 = 10 per end. The 20 rows cover 2000,
                // leaving 3900 for the middle.
                int J3 = ToInt(CalExpression(p_JMLen1)) + ToInt(CalExpression(p_JMLen2)) + ToInt(CalExpression(p_FJMLen)) - JNumLen_2 * space;
                //计算拉筋数量
                int ramus = p_tagJ.JMRamus;
                // The dense zone uses the larger of the two limb counts.
                if (ramus < p_tagJ.FJMRamus) ramus = p_tagJ.FJMRamus;
                if (ramus <= 2) ramus = 2;
                if (ramus % 2 == 1)
                {
                    ramus -= 1;
                    //计算拉筋的长度
                    JCode_WID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                    PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                    m_ZJ.Name = "拉筋(加密区)";
                    m_ZJ.Rate = p_tagJ.Rate;
                    m_ZJ.Dia = p_tagJ.Dia;
                    m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                    m_ZJ.Num = JNumLen_2;
                    m_ZJ.NumWffs = p_NumWffs1;
                    m_ZJ.Class = p_JClass + "G";
                    p_package.JCollection.Add(m_ZJ);
                }
                //增加箍筋
                JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
                JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                int num_2 = ramus / 2;
                JNumLen_2 = JNumLen_2 * num_2;
                PE.GJ.clsSingleJ m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_GJ.Name = "箍筋(加密区)";
                m_GJ.Rate = p_tagJ.Rate;
                m_GJ.Dia = p_tagJ.Dia;
                m_GJ.Num = JNumLen_2;
                m_GJ.NumWffs = p_NumWffs1;
                if (num_2 > 1)
                {
                    m_GJ.NumWffs = "(" + p_NumWffs1 + ")*" + num_2.ToString();
                }
                m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
                m_GJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_GJ);

                //非加密区
                space = p_tagJ.FJMSpace;
                // The non-dense count uses FJMSpace and p_caleKind2 on that remaining length, and
                // FJMRamus alone decides the tie bars and stirrups. For 3900 at 200 with "进位-1",
                // the count is JW(19.5)-1 = 19.
                string p_NumWffs = GetNumWffs(p_caleKind2, J3.ToString(), space);
                int JNumLen = ToInt(CalExpressionWithFun(p_NumWffs));
                ramus = p_tagJ.FJMRamus;
                if (ramus <= 2) ramus = 2;
                if (ramus % 2 == 1)
                {
                    ramus -= 1;
                    //计算拉筋的长度
                    JCode_WID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                    PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                    m_ZJ.Name = "拉筋(非加密区)";
                    m_ZJ.Rate = p_tagJ.Rate;
                    m_ZJ.Dia = p_tagJ.Dia;
                    m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                    m_ZJ.Num = JNumLen;
                    m_ZJ.NumWffs = p_NumWffs;
                    m_ZJ.Class = p_JClass + "G";
                    p_package.JCollection.Add(m_ZJ);
                }
                //增加箍筋
                JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
                JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                num_2 = ramus / 2;
                JNumLen = JNumLen * num_2;
                m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_GJ.Name = "箍筋(非加密区)";
                m_GJ.Rate = p_tagJ.Rate;
                m_GJ.Dia = p_tagJ.Dia;
                m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
                m_GJ.Num = JNumLen;
                m_GJ.NumWffs = p_NumWffs;
                if (num_2 > 1)
                {
                    m_GJ.NumWffs = "(" + p_NumWffs + ")*" + num_2.ToString();
                }
                m_GJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_GJ);
            }
        }
        /// <summary>
        /// 添加箍筋
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Num"></param>
        /// <param name="p_B"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_DownJNum"></param>
        /// <param name="p_ZJDia"></param>
        /// <param name="p_tagJ"></param>
        public static void AddGuJ(PE.GJ.clsJPackage p_package,string p_numWffs, int p_B, int p_H, int p_BHC, int p_DownJNum, double p_ZJDia
            ,  int p_Ramus, PE.GJ.clsTagJ p_tagJ,string p_JClass)
        {
            // Form for a count already given as a formula. The count is evaluated once and kept as
            // NumWffs, and the tie bar is measured across p_H.
            int JCode_WID = 0;
            int JCode_HID = 0; 
            int ramus= p_Ramus;   
            int Num = ToInt(CalExpressionWithFun(p_numWffs));  
            if (ramus <= 2) ramus = 2;
            if (ramus % 2 == 1)
            {
                ramus -= 1;
                //计算拉筋的长度
                JCode_WID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_ZJ.Name = "拉筋";
                m_ZJ.Rate = p_tagJ.Rate;
                m_ZJ.Dia = p_tagJ.Dia;
                m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                m_ZJ.Num = Num;
                m_ZJ.NumWffs = p_numWffs;
                m_ZJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_ZJ);
            }
            //增加箍筋
            JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
            JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
            int num_2 = ramus / 2;
            PE.GJ.clsSingleJ m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
            m_GJ.Name = "箍筋";
            m_GJ.Rate = p_tagJ.Rate;
            m_GJ.Dia = p_tagJ.Dia;
            m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
            // The stirrup count is the row count times limbs/2, and the formula is wrapped to
            // match when that factor exceeds 1.
            m_GJ.Num = Num * num_2;
            m_GJ.NumWffs = p_numWffs;
            if (num_2 > 1)
            {
                m_GJ.NumWffs = "(" + p_numWffs + ")*" + num_2.ToString();
            }
            m_GJ.Class = p_JClass + "G";
            p_package.JCollection.Add(m_GJ);
        }

        
        /// <summary>
        /// 添加箍筋
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Num"></param>
        /// <param name="p_B"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_DownJNum"></param>
        /// <param name="p_ZJDia"></param>
        /// <param name="p_tagJ"></param>
        public static void AddGuJ(PE.GJ.clsJPackage p_package, int p_JMLen1,int p_FJMLen, int p_JMLen2, int p_B, int p_H, int p_BHC, int p_DownJNum, double p_ZJDia
            , PE.GJ.clsTagJ p_tagJ, string p_caleKind1, string p_caleKind2,string p_JClass)
        {
            // Integer form of the expression overload: counts come from GetJNum and no NumWffs is
            // set, so only the numbers are recorded.
            int JCode_WID = 0;
            int JCode_HID = 0;
            if (p_tagJ.FJMSpace == p_tagJ.JMSpace)
            {
                //按同一的间距进行箍筋的排数计算
                int space = p_tagJ.JMSpace;
                // With equal spacings, the summed length gives one count by rounding up and adding
                // one: 5900 at 200 gives JW(29.5) = 30, plus 1, so 31 rows.
                int Num = GetJNum("进位+1", p_JMLen1 + p_JMLen2 + p_FJMLen, space);
                //计算拉筋数量
                int ramus = p_tagJ.JMRamus;
                if (ramus <= 2) ramus = 2;
                if (ramus % 2 == 1)
                {
                    ramus -= 1;
                    //计算拉筋的长度
                    JCode_WID = GetLen_rectangleGuJ(p_B, p_BHC, p_tagJ);
                    PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                    m_ZJ.Name = "拉筋";
                    m_ZJ.Rate = p_tagJ.Rate;
                    m_ZJ.Dia = p_tagJ.Dia;
                    m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                    m_ZJ.Num = Num;
                    m_ZJ.Class = p_JClass + "G";
                    p_package.JCollection.Add(m_ZJ);
                }
                //增加箍筋
                JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
                JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                int num_2 = ramus / 2;
                Num = Num * num_2;
                PE.GJ.clsSingleJ m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_GJ.Name = "箍筋";
                m_GJ.Rate = p_tagJ.Rate;
                m_GJ.Dia = p_tagJ.Dia;
                m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
                m_GJ.Num = Num;
                m_GJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_GJ);
            }
            else
            {
                int space = p_tagJ.JMSpace;

                // Each end is counted separately with p_caleKind1 and JMSpace, and the two counts
                // are summed.
                int Num1 = GetJNum(p_caleKind1, p_JMLen1, space);
                int Num2 = GetJNum(p_caleKind1, p_JMLen2, space);
                int Num = Num1 + Num2;
                //计算拉筋数量
                int ramus = p_tagJ.JMRamus;
                if (ramus < p_tagJ.FJMRamus) ramus = p_tagJ.FJMRamus;
                if (ramus <= 2) ramus = 2;
                if (ramus % 2 == 1)
                {
                    ramus -= 1;
                    //计算拉筋的长度
                    JCode_WID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                    PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                    m_ZJ.Name = "拉筋(加密区)";
                    m_ZJ.Rate = p_tagJ.Rate;
                    m_ZJ.Dia = p_tagJ.Dia;
                    m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                    m_ZJ.Num = Num;
                    m_ZJ.Class = p_JClass + "G";
                    p_package.JCollection.Add(m_ZJ);
                }
                //增加箍筋
                JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
                JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                int num_2 = ramus / 2;
                Num = Num * num_2;
                PE.GJ.clsSingleJ m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_GJ.Name = "箍筋(加密区)";
                m_GJ.Rate = p_tagJ.Rate;
                m_GJ.Dia = p_tagJ.Dia;
                m_GJ.Num = Num;
                m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
                m_GJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_GJ);
                // The middle length is the total minus what each end's rows cover at JMSpace. It
                // is then counted with p_caleKind2 at FJMSpace.
                int JNumLen = p_FJMLen + p_JMLen1 + p_JMLen2 - Num1 * p_tagJ.JMSpace - Num2 * p_tagJ.JMSpace;
                //非加密区
                space = p_tagJ.FJMSpace;
                Num = GetJNum(p_caleKind2, JNumLen, space);
                ramus = p_tagJ.FJMRamus;
                if (ramus <= 2) ramus = 2;
                if (ramus % 2 == 1)
                {
                    ramus -= 1;
                    //计算拉筋的长度
                    JCode_WID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                    PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                    m_ZJ.Name = "拉筋(非加密区)";
                    m_ZJ.Rate = p_tagJ.Rate;
                    m_ZJ.Dia = p_tagJ.Dia;
                    m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                    m_ZJ.Num = Num;
                    m_ZJ.Class = p_JClass + "G";
                    p_package.JCollection.Add(m_ZJ);
                }
                //增加箍筋
                JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
                JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                num_2 = ramus / 2;
                Num = Num * num_2;
                m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_GJ.Name = "箍筋(非加密区)";
                m_GJ.Rate = p_tagJ.Rate;
                m_GJ.Dia = p_tagJ.Dia;
                m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
                m_GJ.Num = Num;
                m_GJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_GJ);
            }
        }

        /// <summary>
        /// 添加箍筋
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Num"></param>
        /// <param name="p_B"></param>
        /// <param name="p_H"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_DownJNum"></param>
        /// <param name="p_ZJDia"></param>
        /// <param name="p_tagJ"></param>
        public static void AddGuJ(PE.GJ.clsJPackage p_package, int p_Num, int p_B, int p_H, int p_BHC, int p_DownJNum, double p_ZJDia
            , int p_Ramus, PE.GJ.clsTagJ p_tagJ, string p_JClass)
        {
            // Fixed-count form: p_Num rows. An odd limb count adds p_Num tie bars measured across
            // p_H, and the stirrups are counted as p_Num × limbs/2.
            int JCode_WID = 0;
            int JCode_HID = 0;
            int ramus = p_Ramus;
            if (ramus <= 2) ramus = 2;
            if (ramus % 2 == 1)
            {
                ramus -= 1;
                //计算拉筋的长度
                JCode_WID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
                PE.GJ.clsSingleJ m_ZJ = new PE.GJ.clsSingleJ(p_tagJ);
                m_ZJ.Name = "拉筋";
                m_ZJ.Rate = p_tagJ.Rate;
                m_ZJ.Dia = p_tagJ.Dia;
                m_ZJ.Code = "002|A=" + JCode_WID.ToString();
                m_ZJ.Num = p_Num;
                m_ZJ.Class = p_JClass + "G";
                p_package.JCollection.Add(m_ZJ);
            }
            //增加箍筋
            JCode_WID = GetB_GuJ(p_B, p_BHC, ramus, p_DownJNum, p_ZJDia, p_tagJ.Dia);
            JCode_HID = GetLen_rectangleGuJ(p_H, p_BHC, p_tagJ);
            int num_2 = ramus / 2;
            PE.GJ.clsSingleJ m_GJ = new PE.GJ.clsSingleJ(p_tagJ);
            m_GJ.Name = "箍筋";
            m_GJ.Rate = p_tagJ.Rate;
            m_GJ.Dia = p_tagJ.Dia;
            m_GJ.Code = "300|A=" + JCode_WID.ToString() + ",B=" + JCode_HID.ToString();
            m_GJ.Num = p_Num * num_2;
            m_GJ.Class = p_JClass + "G";
            p_package.JCollection.Add(m_GJ);
        }
        /// <summary>
        /// 根据数量模型获得根数
        /// </summary>
        /// <param name="p_modelStr"></param>
        /// <returns></returns>
        public static int GetNumByNumModel(string p_modelStr)
        {
            // Reads a count model from an icon string and returns a bar count. CaleKind "2" rounds
            // up, "3" truncates and anything else rounds; the model's Name picks one of three
            // layouts.
            PE.Ico.clsIco num_ico = new PE.Ico.clsIco(p_modelStr);
            string caleKind = num_ico.GetParaValue("CaleKind");
            if (caleKind == "2") caleKind = "进位";
            else if (caleKind == "3") caleKind = "取整";
            else caleKind = "四舍五入";
            int Num = 0;
          
            // Two directions: each side gets its own count plus N, and the result is their
            // product. With B 3000, H 2000, spacing 200, N 1 and rounding, the sides give 15 + 1 =
            // 16 and 10 + 1 = 11, so the result is 176.
            if(num_ico.Name=="根数计算 双向")
            {
                //计算双方向的有关根数
                int B = ToInt(CalExpression(num_ico.GetParaValue("B")));
                int H = ToInt(CalExpression(num_ico.GetParaValue("H")));
                int p_N = ToInt(num_ico.GetParaValue("N"));
                int space = ToInt(num_ico.GetParaValue("Space"));

                int JCode_WID = GetJNum(caleKind, B, space) + p_N;
                int JCode_HID = GetJNum(caleKind, H, space) + p_N;
                Num = JCode_WID * JCode_HID;                	
            }
            else if(num_ico.Name=="根数计算 斜面")
            {
                  int L0 = ToInt(CalExpression(num_ico.GetParaValue("L0")));
                  int H = ToInt(CalExpression(num_ico.GetParaValue("H")));
                  int p_N = ToInt(num_ico.GetParaValue("N"));

                  // Slope: the angle is atan(H / L0) converted to degrees with 3.14. The sloped
                  // length is L0 divided by the cosine of that angle, rounded, and the count is
                  // taken along it with no N added.
                  double SlopeAngle = System.Math.Atan((double)(H) / (double)(L0)) / 3.14 * 180;
                  int L = clsPub.ROUND(L0 / COS(SlopeAngle));
                  int space = ToInt(num_ico.GetParaValue("Space"));
                  Num = GetJNum(caleKind, L, space);
            }
            else
            {
                int Lf1 = ToInt(CalExpression(num_ico.GetParaValue("Lf1")));
                int Lf2 = ToInt(CalExpression(num_ico.GetParaValue("Lf2")));
                int Lf3 = ToInt(CalExpression(num_ico.GetParaValue("Lf3")));
                int space1 = ToInt(num_ico.GetParaValue("Space1"));
                int space2 = ToInt(num_ico.GetParaValue("Space2"));
                int space3 = ToInt(num_ico.GetParaValue("Space3"));
                int N1 = ToInt(num_ico.GetParaValue("N1"));
                int N2 = ToInt(num_ico.GetParaValue("N2"));
                int N3 = ToInt(num_ico.GetParaValue("N3"));

                // Up to three segments, each counted with its own spacing plus its own N. A
                // segment with a length of 0 or less adds nothing, its N included.
                if (Lf1 > 0) Num = GetJNum(caleKind, Lf1, space1) + N1;
                if (Lf2 > 0) Num = Num + GetJNum(caleKind, Lf2, space2) + N2;
                if (Lf3 > 0) Num = Num + GetJNum(caleKind, Lf3, space3) + N3; 
            }

            return Num;
        }
        /// <summary>
        /// 抓取JCode信息
        /// </summary>
        public static void FillJCode(PE.GJ.clsSingleJ p_sj, int p_len_A, int p_len_B, int p_len_C, string p_place)
        {
            // Picks a shape code from three things: which end lengths are positive, whether
            // p_place is "Up", and whether clsFunction.GetJRate gives 1 for the bar's Rate. It
            // then writes "code|A=..,B=..,C=..". With only C positive, C's length goes into the B
            // slot and C is 0. For example A 5000, B 300, C 0, a place other than "Up" and a rate
            // other than 1 give "100|A=5000,B=300,C=0".
            string JCode = "000";
            int Num_0 = p_len_A;
            int Num_1 = 0;
            int Num_2 = 0;
            if (p_len_B > 0 && p_len_C > 0)
            {
                if (p_place == "Up")
                {
                    if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "262";
                    else JCode = "210";
                }
                else
                {
                    if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "202";
                    else JCode = "200";
                }
                Num_1 = p_len_B;
                Num_2 = p_len_C;
            }
            else if (p_len_B > 0)
            {
                if (p_place == "Up")
                {
                    if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "118";
                    else JCode = "115";
                }
                else
                {
                    if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "102";
                    else JCode = "100";
                }
                Num_1 = p_len_B;
            }
            else if (p_len_C > 0)
            {
                if (p_place == "Up")
                {
                    if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "120";
                    else JCode = "117";
                }
                else
                {
                    if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "119";
                    else JCode = "116";
                }
                Num_1 = p_len_C;
            }
            else
            {
                if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "001";
                else JCode = "000";
            }
            p_sj.Code = JCode + "|A=" + Num_0.ToString() + ",B=" + Num_1.ToString() +
                ",C=" + Num_2.ToString();
        }
        /// <summary>
        /// 抓取JCode信息
        /// </summary>
        public static void FillJCode(PE.GJ.clsSingleJ p_sj, int p_len_A, int p_len_B, int p_len_C, string p_place,int p_angle_Left,int p_angle_Right)
        {
            // Angle-aware form: the code also depends on which end angles are positive. In the
            // "Up" branch with both B and C positive, Num_1 and Num_2 stay 0, so the code carries
            // B=0,C=0. In the other branch, a left angle on its own swaps B and C. With one end
            // length, only p_angle_Left is consulted, whichever end that length belongs to.
            string JCode = "000";
            int Num_0 = p_len_A;
            int Num_1 = 0;
            int Num_2 = 0;
            if (p_len_B > 0 && p_len_C > 0)
            {
                if (p_place == "Up")
                {
                    if (p_angle_Left>0 && p_angle_Right>0)
                    {
                       if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "207";
                       else JCode = "206";  
                    }
                    else if (p_angle_Left>0 || p_angle_Right>0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "242";
                        else JCode = "240";
                    }
                    else
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "262";
                        else JCode = "210";
                    }
                }
                else
                {
                    if (p_angle_Left > 0 && p_angle_Right > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "207";
                        else JCode = "206";
                        Num_1 = p_len_B;
                        Num_2 = p_len_C;
                    }
                    else if (p_angle_Left > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "217";
                        else JCode = "216";
                        Num_1 = p_len_C;
                        Num_2 = p_len_B;
                    }
                    else if (p_angle_Right > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "217";
                        else JCode = "216";
                        Num_1 = p_len_B;
                        Num_2 = p_len_C;
                    }
                    else
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "202";
                        else JCode = "200";
                        Num_1 = p_len_B;
                        Num_2 = p_len_C;
                    }
                    
                }
            }
            else if (p_len_B > 0)
            {
                if (p_place == "Up")
                { 

                    if (p_angle_Left > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "125";
                        else JCode = "124";
                    }
                    else
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "118";
                        else JCode = "115";
                    }
                }
                else
                {
                    if (p_angle_Left > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "125";
                        else JCode = "124";
                    }
                    else
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "102";
                        else JCode = "100";
                    }
                }
                Num_1 = p_len_B;
            }
            else if (p_len_C > 0)
            {
                if (p_place == "Up")
                { 
                    if (p_angle_Left > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "125";
                        else JCode = "124";
                    }
                    else
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "120";
                        else JCode = "117";
                    }
                }
                else
                {
                    if (p_angle_Left > 0)
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "125";
                        else JCode = "124";
                    }
                    else
                    {
                        if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "119";
                        else JCode = "116";
                    }
                }
                Num_1 = p_len_C;
            }
            else
            {
                if (clsFunction.GetJRate(p_sj.Rate) == 1) JCode = "001";
                else JCode = "000";
            }
            p_sj.Code = JCode + "|A=" + Num_0.ToString() + ",B=" + Num_1.ToString() +
                ",C=" + Num_2.ToString();
        }
        /// <summary>
        /// 得到指定类型的Jcode代码信息
        /// </summary>
        /// <param name="p_sj"></param>
        /// <param name="p_code"></param>
        /// <returns></returns>
        public static string GetJCode(string p_code, int p_A)
        {
            // Formats a shape code with named lengths in order: ("300", 250, 550) gives
            // "300|A=250,B=550". The longer overloads add C through H the same way.
            string rtJCode = p_code + "|A=" + p_A.ToString();
            return rtJCode;
        }
        public static string GetJCode(string p_code, int p_A,int p_B)
        {
             string rtJCode = p_code + "|A=" + p_A.ToString()+",B="+p_B.ToString();
             return rtJCode;
        }
        public static string GetJCode(string p_code, int p_A, int p_B,int p_C)
        {
            string rtJCode = p_code + "|A=" + p_A.ToString() + ",B=" + p_B.ToString()+",C="+p_C.ToString();
            return rtJCode;
        }
        /// <summary>
        /// 通过集合进行Jcode的拼装
        /// </summary>
        /// <param name="p_code"></param>
        /// <param name="p_A"></param>
        /// <param name="p_B"></param>
        /// <param name="p_C"></param>
        /// <param name="p_D"></param>
        /// <returns></returns>
        public static string GetJCode(string p_code, int p_A, int p_B, int p_C, int p_D)
        {
            string rtJCode = p_code + "|A=" + p_A.ToString() + ",B=" + p_B.ToString() + ",C=" + p_C.ToString() + ",D=" + p_D.ToString();
            return rtJCode;
        }
        public static string GetJCode(string p_code, int p_A, int p_B, int p_C, int p_D,int p_E)
        {
            string rtJCode = p_code + "|A=" + p_A.ToString() + ",B=" + p_B.ToString() + ",C=" + p_C.ToString() + ",D=" + p_D.ToString()+",E="+p_E.ToString();
            return rtJCode;
        }
        public static string GetJCode(string p_code, int p_A, int p_B, int p_C, int p_D, int p_E,int p_F)
        {
            string rtJCode = p_code + "|A=" + p_A.ToString() + ",B=" + p_B.ToString() + ",C=" + p_C.ToString() + ",D=" + p_D.ToString() + ",E=" + p_E.ToString()+",F="+p_F.ToString();
            return rtJCode;
        }
        public static string GetJCode(string p_code, int p_A, int p_B, int p_C, int p_D, int p_E, int p_F,int p_G)
        {
            string rtJCode = p_code + "|A=" + p_A.ToString() + ",B=" + p_B.ToString() + ",C=" + p_C.ToString() + ",D=" + p_D.ToString() + ",E=" + p_E.ToString() + ",F="+p_F.ToString()
                +",G="+p_G.ToString();
            return rtJCode;
        }
        public static string GetJCode(string p_code, int p_A, int p_B, int p_C, int p_D, int p_E, int p_F, int p_G,int p_H)
        {
            string rtJCode = p_code + "|A=" + p_A.ToString() + ",B=" + p_B.ToString() + ",C=" + p_C.ToString() + ",D=" + p_D.ToString() + ",E=" + p_E.ToString() + ",F=" + p_F.ToString()
                + ",G=" + p_G.ToString()+",H="+p_H.ToString();
            return rtJCode;
        }
        /// <summary>
        /// 填充明细表的分类
        /// </summary>
        /// <param name="p_sj"></param>
        /// <param name="p_class"></param>
        public static void FillJClass(PE.GJ.clsJPackages p_packages, string p_class)
        {
            // Fills Class only for entries whose Class is empty, so classes already set by the
            // builders, such as p_JClass + "G", are kept.
            for (int j = 0; j < p_packages.Count; j++)
            {
                for (int i = 0; i < p_packages[j].JCollection.Count; i++)
                {
                    if (p_packages[j].JCollection[i].Class == "")
                        p_packages[j].JCollection[i].Class = p_class;
                }
            }
        }
        /// <summary>
        /// 通过标注点的值取得相应的含有钢筋信息的模型
        /// </summary>
        /// <param name="p_parts"></param>
        /// <param name="p_tagValue"></param>
        /// <returns></returns>
        public static PE.Ico.clsIco GetIcoFormPartsByTagValue(PE.Parts.clsParts p_parts, string p_tagValue)
        {
            // Returns the first main parameter of kind 模型 or 节点模型 whose parsed icon has a TagValue
            // equal to p_tagValue, or null when none does; the default icon created first is
            // discarded on a miss.
            bool b = false;
            PE.Ico.clsIco rt_Ico = new PE.Ico.clsIco("");
            for (int i = 0; i < p_parts.MainPara.Count; i++)
            {
                clsTablePara tempPara = (clsTablePara)p_parts.MainPara[i];
                if (tempPara.ParaKind == ParaKind.模型.ToString()
                    || tempPara.ParaKind == ParaKind.节点模型.ToString())
                {
                    PE.Ico.clsIco tempIco = new PE.Ico.clsIco(tempPara.Value);
                    if (tempIco.TagValue == p_tagValue)
                    {
                        rt_Ico = tempIco;
                        b = true;
                        break;
                    }
                }
            }
            if (!b) rt_Ico = null;
            return rt_Ico;
        }

        /// <summary>
        /// 双向调整
        /// </summary>
        /// <param name="p_B1"></param>
        /// <param name="p_B2"></param>
        /// <param name="p_B3"></param>
        /// <param name="p_B4"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_L"></param>
        /// <param name="p_WZ"></param>
        /// <param name="p_Mao"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_Place"></param>
        /// <returns></returns>
        public static PE.GJ.clsSingleJ GetSingleJ_J_D(int p_B1, int p_B2, int p_B3, int p_B4, int p_BHC, int p_L,string p_WZ,string p_Mao, PE.GJ.clsTagJ p_tagJ,PE.Format.clsCaleInfo p_CI,string p_Place)
        {
            // Builds one straight or hooked bar from end widths, cover and a clear span. Parameter
            // d is set to the tag diameter and substituted into p_WZ and p_Mao, which are then
            // evaluated; p_WZ's value decides whether there is a hook. Wffs keeps both formulas as
            // text, while the code uses their values.
            int L = 0;
            int A = 0;
            PE.GJ.clsSingleJ rt_sj = new PE.GJ.clsSingleJ(p_tagJ);
            rt_sj.Num = p_tagJ.Num;
            rt_sj.Rate = p_tagJ.Rate;
            rt_sj.Dia = p_tagJ.Dia;
            rt_sj.DaJKind = p_CI.JoinKind;
            rt_sj.DaJLen = p_CI.JoinWffs;

            ArrayList aLst = new ArrayList();
            clsBasePara p_bp = new clsBasePara();
            p_bp.Name = "d";
            p_bp.Value = p_tagJ.Dia.ToString();
            aLst.Add(p_bp);
            int Mao_1 = clsPub.ToInt(CalExpression(clsPub.GetWffsBySwapPara(aLst, p_WZ)));
            int Mao_2 = clsPub.ToInt(CalExpression(clsPub.GetWffsBySwapPara(aLst, p_Mao)));

            // A positive hook length gives a two-part code, with A as the straight length and B as
            // the hook. "Left" uses widths B1 and B3; any other place uses B4 and B2, with a
            // different code. Example: L 6000, B1 300, cover 25, B3 200, p_WZ "15*d", p_Mao "0"
            // and diameter 20 give a hook of 300 and A = 6000+300-25-200 = 6075, so the code is
            // "100|A=6075,B=300".
            if (Mao_1 > 0)
            {
                if (p_Place == "Left")
                {
                    rt_sj.Wffs = p_L.ToString() + "+" + p_B1.ToString() + "-" + p_BHC.ToString() + "+" + p_WZ + "-" + p_B3.ToString()
                        + "+" + p_Mao;
                    L = p_L + p_B1 - p_BHC - p_B3 + Mao_2;
                    A = Mao_1;
                    rt_sj.Code = "100|A=" + L.ToString() + ",B=" + A.ToString();
                }
                else
                {
                    rt_sj.Wffs = p_L.ToString() + "+" + p_B4.ToString() + "-" + p_BHC.ToString() + "+" + p_WZ + "-" + p_B2.ToString()
                        + "+" + p_Mao;
                    L = p_L + p_B4 - p_BHC - p_B2 + Mao_2;
                    A = Mao_1;
                    rt_sj.Code = "116|A=" + L.ToString() + ",B=" + A.ToString();
                }
            }
            else
            {
                // Without a hook, the same straight length is kept and the code is the plain one
                // chosen by GetJRate, carrying only A.
                if (p_Place == "Left")
                {
                    rt_sj.Wffs = p_L.ToString() + "+" + p_B1.ToString() + "-" + p_BHC.ToString()
                        + "-" + p_B3.ToString()
                        + "+" + p_Mao;

                    L = p_B1 - p_BHC + p_L - p_B3 + Mao_2;
                    A = 0;
                }
                else
                {    
                    rt_sj.Wffs  = p_L.ToString() + "+" + p_B4.ToString() + "-" + p_BHC.ToString()
                        + "-" + p_B2.ToString()
                        + "+" + p_Mao;
                    L = p_B4 - p_BHC + p_L - p_B2 + Mao_2;
                    A = 0;
                }
                if (clsFunction.GetJRate(rt_sj.Rate) == 1) rt_sj.Code = "001|A=" + L.ToString();
                else rt_sj.Code = "000|A=" + L.ToString();
            }
            return rt_sj;
        }
        /// <summary>
        /// 单向调整
        /// </summary>
        /// <param name="p_B1"></param>
        /// <param name="p_B2"></param>
        /// <param name="p_B3"></param>
        /// <param name="p_B4"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_L"></param>
        /// <param name="p_Mao"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_Place"></param>
        /// <returns></returns>
        public static PE.GJ.clsSingleJ GetSingleJ_J_D(int p_B1, int p_B2, int p_B3, int p_B4, int p_BHC, int p_L,string p_Mao, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, string p_Place)
        {
            int L = 0;
            int A = 0;
            PE.GJ.clsSingleJ rt_sj = new PE.GJ.clsSingleJ(p_tagJ);
            rt_sj.Num = p_tagJ.Num;
            rt_sj.Rate = p_tagJ.Rate;
            rt_sj.Dia = p_tagJ.Dia;
            rt_sj.DaJKind = p_CI.JoinKind;
            rt_sj.DaJLen = p_CI.JoinWffs;

            ArrayList aLst = new ArrayList();
            clsBasePara p_bp = new clsBasePara();
            p_bp.Name = "d";
            p_bp.Value = p_tagJ.Dia.ToString();
            aLst.Add(p_bp);
            // The anchorage left over after the end width is MaoLen - (B1 + B2 - cover). MaoLen
            // 600, B1 300, B2 300 and cover 25 give 25, so a hook of 25 is recorded. A value of 0
            // or less gives a straight bar of length L - B2 - B3 + MaoLen + p_Mao's value.
            int Mao = p_CI.MaoLen - (p_B1 + p_B2 - p_BHC);
            int Mao_2 =clsPub.ToInt(CalExpression(clsPub.GetWffsBySwapPara(aLst, p_Mao)));
            // Wffs is written the same way in both cases, using the anchorage formula text from
            // p_CI.
            rt_sj.Wffs = p_L.ToString() + "-" + p_B2.ToString() + "+" + p_CI.MaoWffs + "-" + p_B3.ToString()
                        + "+" + p_Mao;

            if (Mao > 0)
            {
                L = p_B1 + p_L - p_B3 - p_BHC + Mao_2;
                A = Mao;
                if(p_Place == "Left")rt_sj.Code = "100|A=" + L.ToString() + ",B=" + A.ToString();
                else rt_sj.Code = "116|A=" + L.ToString() + ",B=" + A.ToString();
            }
            else
            {
                L = p_L - p_B2 - p_B3 + p_CI.MaoLen + Mao_2;
                A = 0;
                if (clsFunction.GetJRate(rt_sj.Rate) == 1) rt_sj.Code = "001|A=" + L.ToString();
                else rt_sj.Code = "000|A=" + L.ToString();
            }
            return rt_sj;
        }
        /// <summary>
        /// 扣筋/缩筋调整
        /// </summary>
        /// <param name="p_B2"></param>
        /// <param name="p_B3"></param>
        /// <param name="p_L"></param>
        /// <param name="p_Mao"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public static PE.GJ.clsSingleJ GetSingleJ_J_D(int p_B2, int p_B3, int p_L, string p_Mao, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            int L = 0;
            PE.GJ.clsSingleJ rt_sj = new PE.GJ.clsSingleJ(p_tagJ);
            rt_sj.Num = p_tagJ.Num;
            rt_sj.Rate = p_tagJ.Rate;
            rt_sj.Dia = p_tagJ.Dia;
            rt_sj.DaJKind = p_CI.JoinKind;
            rt_sj.DaJLen = p_CI.JoinWffs;

            ArrayList aLst = new ArrayList();
            clsBasePara p_bp = new clsBasePara();
            p_bp.Name = "d";
            p_bp.Value = p_tagJ.Dia.ToString();
            aLst.Add(p_bp);

            // p_Mao may hold two end formulas split by "/", or one formula used for both ends.
            // With d 20, "15*d/10*d" gives 300 and 200, and "15*d" gives 300 at each end. The
            // length is L - B2 - B3 plus both values, and Wffs records the evaluated numbers
            // rather than the formulas.
            string[] tags=p_Mao.Split(new char[]{'/'});
            int Mao1=0;
            int Mao2=0;
            if(tags.Length>1)
            {
                Mao1=ToInt(CalExpression(GetWffsBySwapPara(aLst,tags[0])));
                Mao2=ToInt(CalExpression(GetWffsBySwapPara(aLst,tags[1])));
            }
            else
            {
                Mao1=ToInt(CalExpression(GetWffsBySwapPara(aLst,tags[0])));
                Mao2=Mao1;
            }

            rt_sj.Wffs =p_L.ToString() + "-" + p_B2.ToString() + "-" + p_B3.ToString()
                        + "+" +Mao1.ToString()
                        + "+" +Mao2.ToString();

            L = p_L - p_B2 - p_B3 + Mao1 + Mao2;
            if(clsFunction.GetJRate(rt_sj.Rate)==1)rt_sj.Code = "001|A=" + L.ToString();
            else rt_sj.Code = "000|A=" + L.ToString();
            return rt_sj;
        }

        /// <summary>
        /// 获得带角度的工程边长
        /// </summary>
        /// <param name="p_B1"></param>
        /// <param name="p_B1"></param>
        public static int GetAngelSideLen(int p_L, int p_H_Short, int p_H_Long)
        {
            // Sloped side from a run and two heights: √((long - short)² + L²), rounded. A run of
            // 4000 and heights of 300 and 3300 give √(3000² + 4000²) = 5000. The squares are
            // computed in int before conversion, so each term must stay below 46341 to avoid
            // overflow.
            double S = (p_H_Long - p_H_Short) * (p_H_Long - p_H_Short) + p_L * p_L;
             int rtValue=ROUND(Math.Sqrt(S));  
             return rtValue;
        }

        /// <summary>
        /// 获得带角度的工程边长
        /// </summary>
        /// <param name="p_B1"></param>
        public static int GetAngelSideLen(int p_H,double p_WithAngel)
        {
            // Height divided by the sine of an angle in degrees, rounded: height 500 at 30 degrees
            // gives 1000.
            double S = p_H/SIN(p_WithAngel);
            int rtValue = ROUND(S); 
            return rtValue;
        }
        /// <summary>
        /// 获得字符中字符的个数
        /// </summary>
        /// <param name="p_str"></param>
        /// <param name="p_char"></param>
        /// <returns></returns>
        public static int GetCharInStringCount(string p_str, string p_char)
        {
            // Compares one character at a time, so p_char must be a single character; a longer
            // string never matches and gives 0.
            int r = 0;
            for (int i = 0; i < p_str.Length; i++)
            {
                if (p_str.Substring(i, 1) == p_char) r++;
            }
            return r;
        }
        
        /// <summary>
        /// 获取调色板的颜色
        /// </summary>
        /// <returns></returns>
        public static string GetColor()
        {
            // Opens a colour dialog and returns Color.Name, which is the colour's name for known
            // colours and a hex ARGB string for others. Cancelling returns "".
            string colorStr = "";
            ColorDialog m_colorBar = new ColorDialog();
            DialogResult tColor = m_colorBar.ShowDialog();
            if (tColor == DialogResult.OK)
            {
                colorStr = m_colorBar.Color.Name;
            }
            return colorStr;
        }
        /// <summary>
        /// 得到字符中两个字符的内容
        /// </summary>
        /// <param name="p_leftChar"></param>
        /// <param name="p_rightChar"></param>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static string GetMidstString(string p_leftChar, string p_rightChar, string p_str)
        {
            string rtString = "";
            int index1 = p_str.IndexOf(p_leftChar);
            int index2 = p_str.IndexOf(p_rightChar);
            // Both searches start at index 0, so in "a)b(c)" the first ")" comes before "(" and
            // the result is "". The left marker is taken to be one character, since only one
            // position is skipped after it.
            if (index1 >= 0 && index2 > index1)
            {
                // The length stops before the right delimiter. For example, "(abc)" gives "abc".
                rtString = p_str.Substring(index1 + 1, index2 - index1 - 1);
            }
            return rtString;
        }
        /// <summary>
        /// 获得非空白的字符串
        /// </summary>
        /// <param name="p_str1"></param>
        /// <param name="p_str2"></param>
        /// <param name="p_str3"></param>
        /// <param name="p_char"></param>
        /// <returns></returns>
        public static string GetNotNullString(string p_str1, string p_str2, string p_str3, string p_str4, string p_str5, string p_str6)
        {
            // Returns the first argument that is not "", or "" if all are; a null argument counts
            // as non-empty and is returned.
            if (p_str1 != "") return p_str1;
            if (p_str2 != "") return p_str2;
            if (p_str3 != "") return p_str3;
            if (p_str4 != "") return p_str4;
            if (p_str5 != "") return p_str5;
            if (p_str6 != "") return p_str6;
            return "";
        }
        /// <summary>
        /// 获得非空白的字符串
        /// </summary>
        /// <param name="p_str1"></param>
        /// <param name="p_str2"></param>        
        /// <returns></returns>
        public static string GetNotNullString(string p_str1, string p_str2)
        {  
            if (p_str1 != "") return p_str1;
            if (p_str2 != "") return p_str2; 
            return "";
        }
        /// <summary>
        /// 用指定的字符连接字符串（不考虑空白字符串）
        /// </summary>
        /// <param name="p_str1"></param>
        /// <param name="p_str2"></param>
        /// <param name="p_char"></param>
        /// <returns></returns>
        public static string GetLinkStringByChar(string p_str1, string p_str2, string p_char)
        {
            // Joins with p_char only when both parts are non-empty: ("A", "B", ",") gives "A,B",
            // ("", "B", ",") gives "B", and ("A", "", ",") gives "A".
            string rtStr = p_str1;
            if (p_str2 != "")
            {
                if (rtStr != "")
                {
                    rtStr = rtStr + p_char + p_str2;
                }
                else
                { 
                    rtStr = p_str2;
                }
            }
            return rtStr;
        }
        /// <summary>
        /// 装载ImageList控件的图象
        /// </summary>
        /// <param name="p_imgList"></param>
        public static void ImgLstLoadImg(System.Windows.Forms.ImageList p_imgList)
        {
            // Adds images in a fixed order, so each index in the list, 0 through 17, maps to one
            // file below; inserting or reordering shifts every later index. Tree_Close.bmp is
            // added at both 0 and 1. Each path is built under Path with backslashes turned into
            // forward slashes, and a missing file makes the Bitmap constructor throw.
            string tempPath = Path + @"System\Ico\Tree_Close.bmp";
            Image newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);
             
            tempPath = Path + @"System\Ico\Tree_Close.bmp";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Tree_Child.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_Z.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_L.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_B.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_Q.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_J.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_T.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_Zhuang.bmp";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_JTable.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_QL.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);
            
            tempPath = Path + @"System\Ico\Node_GL.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_WorkNum.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_Project.bmp";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_Work.bmp";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_CircleB.bmp";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);

            tempPath = Path + @"System\Ico\Node_Lock.ico";
            newImg = new Bitmap(tempPath.Replace('\\','/'));
            p_imgList.Images.Add(newImg);
        }
        /// <summary>
        /// 计算字符中数值的总和，将其它字符放在“＋”号后
        /// </summary>
        /// <param name="p_str"></param>
        /// <param name="p_char"></param>
        /// <returns></returns>
        public static int GetSumValue(string p_str, char p_char)
        {
            // Splits on p_char and adds the leading integer of each part through ToInt.
            // ("100+200+abc", '+') gives 300, since text without a leading number counts as 0;
            // "12.5" would count as 12.
            int rt_sum = 0;
            string[] tags = p_str.Split(new char[] { p_char });
            for (int k = 0; k < tags.Length; k++)
            {
                rt_sum += clsPub.ToInt(tags[k]);
            }
            return rt_sum;
        }
        /// <summary>
        /// 得到分割后的字符个数
        /// </summary>
        /// <param name="p_str"></param>
        /// <param name="p_char"></param>
        /// <returns></returns>
        public static int GetSplitCount(string p_str, char p_char)
        {
            // Empty text gives 0 rather than 1. Otherwise empty pieces count, so "a,,b" gives 3.
            if (p_str == "") return 0;
            string[] tags = p_str.Split(new char[] { p_char });
            return tags.Length;
        }

        /// <summary>
        /// 得到分割后的第几个字符
        /// </summary>
        /// <param name="p_str"></param>
        /// <param name="p_char"></param>
        /// <param name="p_index">指定的编号（编号从0开始）</param>
        /// <returns></returns>
        public static string GetSplitString(string p_str, char p_char, int p_index)
        {
            // An index past the last piece gives "", as in ("a,b", ',', 2).
            string rtString = "";
            string[] strTags = p_str.Split(new char[] { p_char });
            if (p_index < strTags.Length)
            {
                rtString = strTags[p_index];
            }
            return rtString;
        }
        /// <summary>
        /// 是否被指定的符号分割
        /// </summary>
        /// <param name="p_Str"></param>
        /// <param name="p_char"></param>
        /// <returns></returns>
        public static bool IsSplitByChar(string p_Str, char p_char)
        {
            // True when p_char occurs at least once, including at either end: ",a" splits into two
            // pieces.
            bool rt_b = false;
            string[] tags = p_Str.Split(new char[] { p_char });
            if (tags.Length > 1)
            {
                rt_b = true;
            }
            return rt_b;
        }
        /// <summary>
        /// 得到钢筋图集的控制状态
        /// </summary>
        /// <param name="p_DefineStr"></param>
        /// <param name="p_Name"></param>
        /// <returns></returns> 
        public static int GetSetupCalcState_J(string p_DefineStr, string p_Name)
        {
            // Reads entries of the form "name,state1,state2", separated by "|", and returns state1
            // of the first entry named p_Name, converted with ToInt. No match, no state field or
            // empty text gives the default 1. For "A,0,1|B,1,0" and name "A" the result is 0.
            int p_State = 1;
            if (p_DefineStr == "") return p_State;
            string[] Defines = p_DefineStr.Split(new char[] { '|' });
            for (int i = 0; i < Defines.Length; i++)
            {
                string p_Define = Defines[i];
                string[] tags = p_Define.Split(new char[] { ',' });
                if (tags[0] == p_Name)
                {
                    if (tags.Length > 1)
                    {
                        p_State = ToInt(tags[1]);
                    }
                    break;
                }
            }
            return p_State;
        }

        /// <summary>
        /// 得到工程量列表的控制状态
        /// </summary>
        /// <param name="p_DefineStr"></param>
        /// <param name="p_Name"></param>
        /// <returns></returns>
        public static int GetSetupCalcState_WorkNum(string p_DefineStr, string p_Name)
        {
            // Same format, but returns the second state field: "A,0,1|B,1,0" with name "A" gives
            // 1.
            int p_State = 1;
            if (p_DefineStr == "") return p_State;
            string[] Defines = p_DefineStr.Split(new char[] { '|' });
            for (int i = 0; i < Defines.Length; i++)
            {
                string p_Define = Defines[i];
                string[] tags = p_Define.Split(new char[] { ',' });
                if (tags[0] == p_Name)
                {
                    if (tags.Length > 2)
                    {
                        p_State = ToInt(tags[2]);
                    }
                    break;
                }
            }
            return p_State;
        }

        /// <summary>
        /// Looks up help text in the HelpInfo table of System\Help\SM.mdb, matching PartsName and
        /// either ColName (p_Kind "Col") or RowName (any other kind). It returns the SM column of
        /// the first row, or "" when no row matches. Single quotes in both names are doubled so
        /// they stay inside the SQL string literals.
        /// </summary>
        public static string GetHelpInfo(string p_PartsName, string p_ParaName, string p_Kind)
        {
            string p_Info = "";
            clsDataBase m_SM = new clsDataBase(Path + "System\\Help\\SM.mdb");
            string p_Sql = "";
            string p_PartsNameSql = GetStringByObject(p_PartsName).Replace("'", "''");
            string p_ParaNameSql = GetStringByObject(p_ParaName).Replace("'", "''");
            if (p_Kind == "Col")
            {
                p_Sql = "SELECT * FROM HelpInfo WHERE PartsName='" + p_PartsNameSql + "' AND ColName='" + p_ParaNameSql + "'";
            }
            else
            {
                p_Sql = "SELECT * FROM HelpInfo WHERE PartsName='" + p_PartsNameSql + "' AND RowName='" + p_ParaNameSql + "'";
            }
            DataTable data = m_SM.ExeQuery(p_Sql);
            if (data.Rows.Count > 0)
            {
                p_Info = "" + data.Rows[0]["SM"].ToString();
            }
            return p_Info;
        }
        #endregion

        #region 微软的源代码
        /// <summary>
        /// 压缩Access数据库文件
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="mdwfilename">数据文件名称(全路径包含扩展名)</param>
        /// <param name="tempFileName">临时文件名</param>
        public static void CompactAccessDB(string connectionString, string mdwfilename, string tempFileName)
        {
            //Create object
            Object objJRO = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));

            // Compacts an Access file through the JRO JetEngine COM object. CompactDatabase writes
            // a compacted copy from connectionString to tempFileName, and then the original is
            // deleted and the copy is moved into its place. The delete must come before File.Move,
            // which fails when the target already exists. If compaction throws, the method exits
            // before the delete, so the original file is left as it was.
            Object[] args = {connectionString,
								"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
								tempFileName + ";Jet OLEDB:Engine Type=5"
							};

            //Compact data
            objJRO.GetType().InvokeMember("CompactDatabase",
                                           BindingFlags.InvokeMethod,
                                           null,
                                           objJRO,
                                           args);
            //Delete old mdw file
            File.Delete(mdwfilename);

            //Move new mdw file into place
            File.Move(tempFileName, mdwfilename);

            //Clean up
            Marshal.ReleaseComObject(objJRO);
            // The COM object is released explicitly after the file swap; an exception earlier in
            // the method skips this release.
            objJRO = null;
        }
        #endregion 
	}
}
