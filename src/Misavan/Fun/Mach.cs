/*
 * Utility methods that turn loosely formatted strings or objects into numbers and round or compare
 * values. The object overloads pass through GetStringByObject, so null becomes an empty string and
 * then 0. The string parsers keep only the leading numeric prefix. The rounding helpers all
 * truncate with an int cast first and then adjust.
 */
using System;

namespace Misavan.Fun
{
    public class Mach
    {
        //取字符串的数字
        public static int ToInt(string str) //取字符串的数字
        {
            // Parses the leading run of digits after an optional '-', so "-12ab" gives -12 and
            // "abc" gives 0. A '+' sign is not a digit, so "+5" also gives 0. A null string is not
            // caught here and fails at Substring. A digit run too long for int makes int.Parse
            // throw.
            string checkStr = str;
            if (checkStr == "") return 0;
            if (checkStr.Substring(0, 1) == "-")//负数时取值
            {
                checkStr = checkStr.Substring(1);
                for (int i = 0; i < checkStr.Length; i++)
                {
                    if (!Char.IsDigit(checkStr, i))
                    {
                        checkStr = checkStr.Substring(0, i);
                        break;
                    }
                }
                // A bare "-" or a string starting with a non-digit leaves an empty prefix, which
                // becomes 0.
                if (checkStr == "") checkStr = "0";
                return -1 * int.Parse(checkStr);
            }
            else
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (!Char.IsDigit(str, i))
                    {
                        checkStr = str.Substring(0, i);
                        break;
                    }
                }
                if (checkStr == "") checkStr = "0";
                return int.Parse(checkStr);
            }
        }
        public static int ToInt(object val) { return Mach.ToInt(Mach.GetStringByObject(val)); }

        public static double ToDouble(object str) { return Mach.ToDouble(Mach.GetStringByObject(str)); }
        //取字符串的数字
        public static double ToDouble(string str) //取字符串的数字
        {
            // The kept prefix may contain digits and any number of dots. For example, "3.5kg"
            // gives 3.5, but "1.2.3" is passed whole to double.Parse, which rejects it.
            string checkStr = str;
            if (checkStr == "") return 0;
            if (checkStr.Substring(0, 1) == "-")//负数时取值
            {
                checkStr = checkStr.Substring(1);
                for (int i = 0; i < checkStr.Length; i++)
                {
                    if (!Char.IsDigit(checkStr, i) && checkStr.Substring(i, 1) != ".")
                    {
                        checkStr = checkStr.Substring(0, i);
                        break;
                    }
                }
                if (checkStr == "") checkStr = "0";
                return double.Parse(checkStr) * -1;
            }
            else
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (!Char.IsDigit(str, i) && str.Substring(i, 1) != ".")
                    {
                        checkStr = str.Substring(0, i);
                        break;
                    }
                }
                if (checkStr == "") checkStr = "0";
                return double.Parse(checkStr);
            }
        }

        //对象转换为字符串
        public static string GetStringByObject(object obj)
        {
            if (obj == null) return "";
            return obj.ToString();
        }

        public static int Max(int p_value1, int p_value2)
        {
            // When the values are equal the second is returned, which is the same value.
            if (p_value1 > p_value2)
                return p_value1;
            else
                return p_value2;
        }

        public static int Max(int p_value1, int p_value2, int p_value3)
        {
            int result = Mach.Max(p_value1, p_value2);

            return Mach.Max(result, p_value3);
        }

        public static int Min(int p_value1, int p_value2)
        {
            if (p_value1 < p_value2)
                return p_value1;
            else
                return p_value2;
        }

        //1.2 返回2.
        public static int JW(string p_Value)
        {
            // Uses double.Parse directly, so unlike ROUND(string) any trailing text makes this
            // throw.
            double value = double.Parse(p_Value);

            return Mach.JW(value);
        }

        //1.2 返回2.
        public static int JW(double p_Value)
        {
            // Computes the ceiling: the cast truncates toward zero, and 1 is added only if a
            // fraction remains. 1.2 gives 2; -1.2 truncates to -1 and is not above it, so it stays
            // -1.
            int value = (int)p_Value;

            if (p_Value > value)
                value++;

            return value;
        }

        // 1.2 返回2
        public static int JW_Y(string p_Value)
        {
            double value = double.Parse(p_Value);

            return Mach.JW_Y(value);
        }

        //1.2 返回2
        public static int JW_Y(double p_Value)
        {
            // Gives the same result as JW(double), testing the leftover fraction instead of
            // comparing directly.
            int value = (int)p_Value;

            if (p_Value - value > 0)
                value++;

            return value;
        }

        public static int ROUND(string p_Value)
        {
            double value = ToDouble(p_Value);

            return ROUND(value);
        }

        //四舍五入
        public static int ROUND(double p_Value)
        {
            int value = (int)p_Value;

            // A fraction of 0.5 or more rounds away from zero: 2.5 gives 3, 2.4 gives 2, -2.7 gives -3.
            if ((p_Value - value) >= 0.5)
            {
                value++;
            }
            else if ((p_Value - value) <= -0.5)
            {
                value--;
            }

            return value;
        }

        // 1.2 返回1
        public static int INT(string p_Value)
        {
            double value = double.Parse(p_Value);

            return Mach.INT(value);
        }

        //1.2 返回1
        public static int INT(double p_Value)
        {
            // The cast truncates toward zero: 1.2 gives 1 and -1.7 gives -1.
            int value = (int)p_Value;

            return value;
        }
    }
}
