/*
 * Holds the data for one element as a plain property bag: its integer dimensions, concrete and
 * cover settings, up to five numbered rebar slots (grade, an La value, kind and count), and
 * several length, area and style values kept as text. Nothing is calculated here. Each property
 * reads and writes its own backing field directly, except the five count setters, which replace
 * zero or negative values with 1. Callers fill an instance and read it back in any order. Some
 * string fields start empty and others start null, so readers must handle both.
 */
using System;

using System.Windows.Forms;

using PE;


namespace FenvoRo.Z
{
    /// <summary>
    /// 定义承台的特征
    /// </summary>
    public class clsCakeZ
    {
        /// <summary>
        /// The main dimensions default to 0, and their setters store any int unchanged, including
        /// zero or negative values.
        /// </summary>
        private int m_B;  //长
        private int m_H;  //厚
        private int m_D;  //宽
         
        /// <summary>
        /// The secondary dimensions have no description and no checks; each keeps whatever int was
        /// assigned, and defaults to 0.
        /// </summary>
        private int m_B1;
        private int m_B2;
        private int m_H1;
        private int m_H2;
        /// <summary>
        /// This is the one string field with a non-empty default, so a new instance reports "绑扎"
        /// through DaJKind until a caller assigns another value.
        /// </summary>
        private String m_DaJKind="绑扎";

        /// <summary>
        /// The fields in this group and the next have no initializer, so they stay null until set,
        /// unlike the numbered slot strings below, which start as "".
        /// </summary>
        private string m_J_J;  //混凝土强度等级
        private string m_J_B;  //标准值
        private string m_J_H;  //环境类别
        private string m_J_D;  //保护层厚度
        /// <summary>
        /// ConcreteTab starts as an empty string, not null, and DefineRow starts at 0; neither
        /// value is checked against any table here.
        /// </summary>
        private string m_ConcreteTab = ""; //混凝土的执行标准
        private int m_defineRow = 0; //查询表的行数定义
        private string m_J_E;  //保护层
        private string m_J_GuJ;  //钢筋等级
        private string m_kind_GuJ;  //钢筋种类

        /// <summary>
        /// The five slots are independent fields. Nothing in this class keeps slot n of the Gu, La,
        /// JMNum and JMKind groups consistent; callers pair them only by their shared number.
        /// </summary>
        private string m_J_Gu1 = "";  //钢筋等级
        private string m_J_Gu2 = "";  //钢筋等级
        private string m_J_Gu3 = "";  //钢筋等级
        private string m_J_Gu4 = "";  //钢筋等级
        private string m_J_Gu5 = "";  //钢筋等级

        /// <summary>
        /// The La slots start as "" just like the Gu slots, so an unused slot reads as empty rather
        /// than null.
        /// </summary>
        private string m_J_La1 = "";  //钢筋等级
        private string m_J_La2 = "";  //钢筋等级
        private string m_J_La3 = "";  //钢筋等级
        private string m_J_La4 = "";  //钢筋等级
        private string m_J_La5 = "";  //钢筋等级


        /// <summary>
        /// The counts start at 1, which matches the setter floor. A fresh instance and one whose
        /// count was set to 0 both read back 1.
        /// </summary>
        private int m_JMNum1 = 1;  //钢筋个数
        private int m_JMNum2 = 1;
        private int m_JMNum3 = 1;
        private int m_JMNum4 = 1;
        private int m_JMNum5 = 1;

        /// <summary>
        /// 钢筋个数
        /// </summary>
        public int JMNum1
        {
            get { return m_JMNum1; }
            set
            {
                // Example: assigning 3 stores 3, while assigning 0 or -2 stores 1. There is no
                // upper bound, so very large counts are kept as given.
                if (value > 0) m_JMNum1 = value; else m_JMNum1 = 1;
            }
        }

        /// <summary>
        /// 钢筋个数
        /// </summary>
        public int JMNum2
        {
            get { return m_JMNum2; }
            set
            {
                // Same floor of 1 as JMNum1: assigning a non-positive value stores 1.
                if (value > 0) m_JMNum2 = value; else m_JMNum2 = 1;
            }
        }

        /// <summary>
        /// 钢筋个数
        /// </summary>
        public int JMNum3
        {
            get { return m_JMNum3; }
            set
            {
                // Same floor of 1 as JMNum1: assigning a non-positive value stores 1.
                if (value > 0) m_JMNum3 = value; else m_JMNum3 = 1;
            }
        }

        /// <summary>
        /// 钢筋个数
        /// </summary>
        public int JMNum4
        {
            get { return m_JMNum4; }
            set
            {
                // Same floor of 1 as JMNum1: assigning a non-positive value stores 1.
                if (value > 0) m_JMNum4 = value; else m_JMNum4 = 1;
            }
        }

        /// <summary>
        /// 钢筋个数
        /// </summary>
        public int JMNum5
        {
            get { return m_JMNum5; }
            set
            {
                // Same floor of 1 as JMNum1: assigning a non-positive value stores 1.
                if (value > 0) m_JMNum5 = value; else m_JMNum5 = 1;
            }
        }

        /// <summary>
        /// Kinds are free text defaulting to ""; no check ties a kind to its count or grade slot.
        /// </summary>
        private string m_JMKind1="";  //钢筋种类
        private string m_JMKind2="";
        private string m_JMKind3="";
        private string m_JMKind4="";
        private string m_JMKind5 = "";



        /// <summary>
        /// Area and lengths are kept as strings exactly as supplied. This class does no parsing or
        /// unit conversion, so formatting is the caller's concern.
        /// </summary>
        private string m_JM_Area="";  //钢筋面积
        private string m_JM_Len="";   //钢筋长度
        private string m_JM_Len_JSJ = "";   //钢筋长度

      
        /// <summary>
        /// The storey height is also text, defaulting to "".
        /// </summary>
        private string m_LC="";       //层高


        /// <summary>
        /// These lengths are stored as text and default to "", so an unset value reads as empty
        /// rather than null.
        /// </summary>
        private string m_len_JM_Up = "";   //上方钢筋长度
        private string m_len_JM_Down = ""; //下方钢筋长度
        private string m_len_DaJ = "";  //打夹长度

        /// <summary>
        /// These are public fields rather than properties, so assignments bypass any setter logic
        /// and can never be intercepted here.
        /// </summary>
        public string T_Concrete="";       //强度
        public string T_Template="";       //模板类型  

        /// <summary>
        /// The four side values are public string fields defaulting to ""; the class attaches no
        /// meaning or validation to them.
        /// </summary>
        public string Cross_Left="";
        public string Cross_Right="";
        public string Cross_Top="";
        public string Cross_Down="";

        /// <summary>
        /// BH is a public int field defaulting to 0.
        /// </summary>
        public int BH;
        
        /// <summary>
        /// The style code and its text are separate fields; setting one does not update the other.
        /// </summary>
        public string Style_Code="";
        public string Style_Str="";


        /// <summary>
        /// Hl is an int defaulting to 0, while the K value is held separately as text in m_HlStr.
        /// </summary>
        private int m_Hl;         //钢筋砼总含量

        /// <summary>
        /// Hc holds a plain int. Any formula text would have to be kept elsewhere, since nothing
        /// here builds or evaluates an expression.
        /// </summary>
        private int m_Hc;         //长度计算式 "＝L1+120×2"

        /// <summary>
        /// The diagram object is null until a caller assigns one.
        /// </summary>
        private PE.Ico.clsIco m_ico_GuJ;   //钢筋简图

        /// <summary>
        /// Name and the drawing code stay null until set.
        /// </summary>
        private string m_name;    //钢筋排布名

        private string m_floorCode;//图号

        /// <summary>
        /// The K value starts as "" and is independent of the int Hl.
        /// </summary>
        private string m_HlStr = "";//K值

        //-----------------属性段落-------------------//
        /// <summary>
        /// 长度
        /// </summary>
        public int B
        {
            // No range check: width-like and length-like values are accepted exactly as assigned.
            get { return m_B; }
            set
            {
                m_B = value;
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int H
        {
            get { return m_H; }
            set
            {
                m_H = value;
            }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int D
        {
            get { return m_D; }
            set
            {
                m_D = value;
            }
        }

        public int B1
        {
            get { return m_B1; }
            set
            {
                m_B1=value;
            }
        }

        public int B2
        {
            get { return m_B2; }
            set
            {
                m_B2=value;
            }
        }

        public int H1
        {
            get { return m_H1; }
            set
            {
                m_H1 = value;
            }
        }

        public int H2
        {
            get { return m_H2; }
            set
            {
                m_H2 = value;
            }
        }


        /// <summary>
        /// 混凝土强度等级
        /// </summary>
        public string J_J
        {
            // The concrete grade getter returns null until it is first set, because its field has
            // no initializer.
            get { return m_J_J; }
            set
            {
                m_J_J = value;
            }
        }

        /// <summary>
        /// 标准值(0.9616用到）
        /// </summary>
        public string J_B
        {
            // The standard value is kept as text; any numeric use requires parsing by the caller.
            get { return m_J_B; }
            set
            {
                m_J_B = value;
            }
        }

        /// <summary>
        /// 环境类别
        /// </summary>
        public string J_H
        {
            get { return m_J_H; }
            set
            {
                m_J_H = value;
            }
        }

        /// <summary>
        /// 保护层最小厚度
        /// </summary>
        public string J_D
        {
            get { return m_J_D; }
            set
            {
                m_J_D = value;
            }
        }

        /// <summary>
        /// 保护层
        /// </summary>
        public string J_E
        {
            get { return m_J_E; }
            set
            {
                m_J_E = value;
            }
        }

        /// <summary>
        /// 钢筋等级
        /// </summary>
        public string J_GuJ
        {
            get { return m_J_GuJ; }
            set
            {
                m_J_GuJ = value;
            }
        }

        /// <summary>
        /// 钢筋类型
        /// </summary>
        public string Kind_GuJ
        {
            get { return m_kind_GuJ; }
            set
            {
                m_kind_GuJ = value;
            }
        }
        //-----------钢筋软件-------------------//

        /// <summary>
        /// 钢筋砼总含量
        /// </summary>
        public int Hl
        {
            get { return m_Hl; }
            set
            {
                m_Hl  =value;
            }
        }

        /// <summary>
        /// 长度计算公式
        /// </summary>
        public int Hc
        {
            get { return m_Hc; }
            set
            {
                m_Hc =  value;
            }
        }

        /// <summary>
        /// 钢筋简图
        /// </summary>
        public PE.Ico.clsIco Ico_GuJ
        {
            get { return m_ico_GuJ; }
            set
            {
                m_ico_GuJ =  value;
            }
        }

        /// <summary>
        /// 钢筋排布名
        /// </summary>
        public  string Name
        {
            // Returns null until set, so callers that display or compare names must allow for
            // that.
            get { return m_name; }
            set
            {
                m_name =  value;
            }
        }

        /// <summary>
        /// 层数代码
        /// </summary>
        public string FloorCode
        {
            get { return m_floorCode; }
            set
            {
                m_floorCode = value;
            }
        }

        /// <summary>
        /// 打夹长种类
        /// </summary>
        public string DaJKind
        {
            get { return m_DaJKind; }
            set
            {
                m_DaJKind = value;
            }
        }
        /// <summary>
        /// 混凝土的执行标准
        /// </summary>
        public string ConcreteTab
        {
            // The standard name is stored verbatim; an empty string is the default, not a marker
            // checked anywhere in this class.
            get { return m_ConcreteTab; }
            set
            {
                m_ConcreteTab = value;
            }
        }
        /// <summary>
        /// 查询表的行数定义
        /// </summary>
        public int DefineRow
        {
            // The row number is stored without bounds checks; 0 is the default.
            get { return m_defineRow; }
            set
            {
                m_defineRow = value;
            }
        }


        /// <summary>
        /// Grade slot 1 is stored verbatim with no validation; slots 2 to 5 behave the same way.
        /// </summary>
        public string J_Gu1
        {
            get { return m_J_Gu1; }
            set
            {
                m_J_Gu1 = value;
            }
        }

        public string J_Gu2
        {
            get { return m_J_Gu2; }
            set
            {
                m_J_Gu2 = value;
            }
        }

        public string J_Gu3
        {
            get { return m_J_Gu3; }
            set
            {
                m_J_Gu3 = value;
            }
        }

        public string J_Gu4
        {
            get { return m_J_Gu4; }
            set
            {
                m_J_Gu4 = value;
            }
        }

        public string J_Gu5
        {
            get { return m_J_Gu5; }
            set
            {
                m_J_Gu5 = value;
            }
        }

        /// <summary>
        /// La slot 1 is stored verbatim; slots 2 to 5 behave the same way.
        /// </summary>
        public string J_La1
        {
            get { return m_J_La1; }
            set
            {
                m_J_La1 = value;
            }
        }

        public string J_La2
        {
            get { return m_J_La2; }
            set
            {
                m_J_La2 = value;
            }
        }

        public string J_La3
        {
            get { return m_J_La3; }
            set
            {
                m_J_La3 = value;
            }
        }

        public string J_La4
        {
            get { return m_J_La4; }
            set
            {
                m_J_La4 = value;
            }
        }

        public string J_La5
        {
            get { return m_J_La5; }
            set
            {
                m_J_La5 = value;
            }
        }


        /// <summary>
        /// 钢筋种类
        /// </summary>
        public string JMKind1
        {
            // Kind slot 1 is stored verbatim; slots 2 to 5 behave the same way.
            get { return m_JMKind1; }
            set
            {
                m_JMKind1 = value;
            }
        }

        /// <summary>
        /// 钢筋种类
        /// </summary>
        public string JMKind2
        {
            get { return m_JMKind2; }
            set
            {
                m_JMKind2 = value;
            }
        }

        /// <summary>
        /// 钢筋种类
        /// </summary>
        public string JMKind3
        {
            get { return m_JMKind3; }
            set
            {
                m_JMKind3 = value;
            }
        }

        /// <summary>
        /// 钢筋种类
        /// </summary>
        public string JMKind4
        {
            get { return m_JMKind4; }
            set
            {
                m_JMKind4 = value;
            }
        }

        /// <summary>
        /// 钢筋种类
        /// </summary>
        public string JMKind5
        {
            get { return m_JMKind5; }
            set
            {
                m_JMKind5 = value;
            }
        }



        /// <summary>
        /// 钢筋面积
        /// </summary>
        public string JM_Area
        {
            // The area string is returned exactly as stored, defaulting to "".
            get { return m_JM_Area; }
            set
            {
                m_JM_Area = value;
            }
        }


        /// <summary>
        /// 钢筋长度
        /// </summary>
        public string JM_Len
        {
            get { return m_JM_Len; }
            set
            {
                m_JM_Len = value;
            }
        }

        /// <summary>
        /// 钢筋长度
        /// </summary>
        public string JM_Len_JSJ
        {
            // This second length is kept in its own field; setting JM_Len does not change it, and
            // the reverse is also true.
            get { return m_JM_Len_JSJ; }
            set
            {
                m_JM_Len_JSJ = value;
            }
        }



        /// <summary>
        /// 层高
        /// </summary>
        public string LC
        {
            get { return m_LC; }
            set
            {
                m_LC = value;
            }
        }

        /// <summary>
        /// 上方钢筋长度
        /// </summary>
        public string Len_JM_Up
        {
            get { return m_len_JM_Up; }
            set
            {
                m_len_JM_Up = value;
            }
        }

        /// <summary>
        /// 下方钢筋长度
        /// </summary>
        public string Len_JM_Down
        {
            get { return m_len_JM_Down; }
            set
            {
                m_len_JM_Down = value;
            }
        }

        /// <summary>
        /// 打夹长度
        /// </summary>
        public string Len_DaJ
        {
            // DaJ length text is separate from DaJKind; changing the kind does not recompute or
            // clear this length.
            get { return m_len_DaJ; }
            set
            {
                m_len_DaJ = value;
            }
        }

        /// <summary>
        /// K值
        /// </summary>
        public string HlStr
        {
            // The K value getter returns "" until assigned, never null unless a caller stores
            // null.
            get { return m_HlStr; }
            set
            {
                m_HlStr = value;
            }
        }

    }
}
