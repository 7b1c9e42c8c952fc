/*
 * Holds the input for one floor of a wall as public fields: sizes in millimetres, bar tag texts,
 * anchorage style names and opening lists. The wall collection reads these fields by floor index
 * to work out bar lengths and counts. Clone gives an independent record, because every field is an
 * int or an immutable string, so changing a field on the copy leaves the source unchanged.
 */
namespace FenvoRo.Q
{
    /// <summary>
    /// Wall record from the model. Clone copies fields one by one, including YL_Left, YL_Right,
    /// DocKind_Left and DocKind_Right.
    /// </summary>
    public class clsCakeQ
    {
        public clsCakeQ()
        {
        }

        public clsCakeQ Clone()
        {
            clsCakeQ newObj = new clsCakeQ();

            // Any field added to the class but not listed here keeps its initial value in the
            // copy.
            newObj.Angle_L = this.Angle_L;
            newObj.Angle_R = this.Angle_R;
            newObj.AZ = this.AZ;
            newObj.AZ_DK_Str = this.AZ_DK_Str;
            newObj.B1 = this.B1;
            newObj.B2 = this.B2;
            newObj.B_AL = this.B_AL;
            newObj.BHC = this.BHC;
            newObj.DefineRow = this.DefineRow;
            newObj.DK = this.DK;
            newObj.DK_M = this.DK_M;
            newObj.FloorCode = this.FloorCode;
            newObj.H_AL = this.H_AL;
            newObj.Hc = this.Hc;
            newObj.Hl = this.Hl;
            newObj.J_Down_AL = this.J_Down_AL;
            newObj.J_GuJ_AL = this.J_GuJ_AL;
            newObj.J_LaJie = this.J_LaJie;
            newObj.J_LaJie_AL = this.J_LaJie_AL;
            newObj.J_QD = this.J_QD;
            newObj.J_Top_AL = this.J_Top_AL;
            newObj.J_X_In = this.J_X_In;
            newObj.J_X_Out = this.J_X_Out;
            newObj.J_Y_In = this.J_Y_In;
            newObj.J_Y_Out = this.J_Y_Out;
            newObj.J_Yao_AL = this.J_Yao_AL;
            newObj.L0 = this.L0;
            newObj.MaoCode_Left = this.MaoCode_Left;
            newObj.MaoCode_Right = this.MaoCode_Right;
            newObj.MaoKind_Left = this.MaoKind_Left;
            newObj.MaoKind_Right = this.MaoKind_Right;
            newObj.MaoKind_Top = this.MaoKind_Top;
            newObj.Name = this.Name;
            newObj.Para_JClass = this.Para_JClass;
            newObj.R_L = this.R_L;
            newObj.R_R = this.R_R;
            newObj.T_Concrete = this.T_Concrete;
            newObj.T_Template = this.T_Template;
            newObj.T_CrossLen = this.T_CrossLen;
            newObj.Width = this.Width;
            newObj.OutQ = this.OutQ;
            newObj.YL_Left = this.YL_Left;
            newObj.YL_Right = this.YL_Right;
            newObj.DocKind_Left = this.DocKind_Left;
            newObj.DocKind_Right = this.DocKind_Right;

            return newObj;
        }


        public int Width; //墙厚mm
        public int B1; //墙长部分1
        public int B2; //墙长部分2
        /// <summary>
        /// L0 is set and shifted on its own by the collection, not derived from B1 and B2 here. The
        /// horizontal bar uses it as its straight length.
        /// </summary>
        public int L0; //墙长mm【B1+B2】
        public int Hl; //墙高mm
        public int Hc; //层高mm
        public string Name; //墙名称
        /// <summary>
        /// p_size is read as "width*height". Part 0 goes to B_AL and part 1 to H_AL.
        /// </summary>
        public void SetSize_AL(string p_size)
        {
            B_AL = Project.clsPub.GetNumberByString(p_size,'*',0);
            H_AL = Project.clsPub.GetNumberByString(p_size, '*', 1);
        }
        public string FloorCode;//所属层代码 一般第1层代码就是 1


        public int R_L = 0;//左边弧长度为0 则是直墙
        public int R_R = 0;//右边弧长度为0 则是直墙

        public int Angle_L = 0;
        public int Angle_R = 0;

        /// <summary>
        /// The collection parses these tag texts for each opening when it cuts and adds bars there.
        /// J_LaJie supplies the tie bar's rate, diameter and spacing.
        /// </summary>
        public string J_X_Out = "";
        public string J_X_In = "";
        public string J_Y_Out = "";
        public string J_Y_In = "";
        public string J_LaJie = "";
        public string J_QD = "";

        public int B_AL = 0;
        /// <summary>
        /// An H_AL above zero changes where the horizontal bar span starts and ends. The tie span
        /// subtracts the larger of Hl and H_AL.
        /// </summary>
        public int H_AL = 0;
        public string J_Top_AL = "";
        public string J_Down_AL = "";
        public string J_Yao_AL = "";
        public string J_GuJ_AL = "";
        public string J_LaJie_AL = "";
        public string MaoCode_Left = "";
        public string MaoCode_Right = "";
        public string MaoKind_Left = "";
        public string MaoKind_Right = "";
        public string MaoKind_Top = "";

        /// <summary>
        /// AZ holds "/"-separated crossing entries. When it is not empty, the vertical bar count
        /// takes the crossing lengths out of L0 and adds one bar per node, instead of taking off
        /// 100.
        /// </summary>
        public string AZ = "";
        public string AZ_DK_Str = "";
        /// <summary>
        /// Both hold "/"-separated openings that the collection appends to. Both produce cut and
        /// edge bars, but only DK lowers the tie count.
        /// </summary>
        public string DK = "";
        public string DK_M = "";
        public int DefineRow = 0;

        public string T_Concrete = "";
        public string T_Template = "";
        public string T_CrossLen = "";
        

        /// <summary>
        /// The collection's Add overwrites both BHC and Para_JClass. The "DK" top style reads this
        /// per-floor BHC.
        /// </summary>
        public int BHC = 0;

        public string Para_JClass = "X";

        public int OutQ = 0;

        //该墙边端支座的悬挑板悬挑长度
        public int YL_Left = 0;
        public int YL_Right = 0;

        public int DocKind_Left = 0;//墙端支座情况(属性值定义 1-墙中 2-墙边 3-无支承)
        public int DocKind_Right = 0;//墙端支座情况(属性值定义 1-墙中 2-墙边 3-无支承)

    }
}
