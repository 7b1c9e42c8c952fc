/*
 * Holds two doubles, two strings and two ints as public fields with zero or empty defaults, for
 * callers to fill as needed.
 */
using PE;
using System.Windows.Forms;
using Project;
using App;
namespace PE.Work
{
    /// <summary>
    /// 存放规格灵活的数据
    /// </summary>
    public class clsReturnValue
    {
        public double D1 = 0;
        public double D2 = 0;
        public string S1 = "";
        public string S2 = "";
        public int I1 = 0;
        public int I2 = 0;
        public clsReturnValue()
        {


        }
    }
}
