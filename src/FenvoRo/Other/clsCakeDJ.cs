/*
 * Holds integer dimensions and parses two write-only text properties into them: L_D sets the X and
 * Y widths of the cushion layer, and Size_Z sets B_Z, H_Z and adds the pieces of a column section
 * into Area_Z. Callers set the properties first and then read the public fields.
 */
using System;
using System.Windows.Forms;
using Project;
using Ruler;
using Editor;
namespace FenvoRo.Other
{
	/// <summary>
	/// 基础类
	/// </summary>
	public class clsCakeDJ
	{
        #region 属性
        public int L1_1, L2_1, H_1;
        public int L1_2, L2_2, H_2;
        public int L1_3, L2_3, H_3;
        public string Name = "";
        public string Align = "X";
        public int B_Z = 0;
        public int H_Z = 0;
        public double Area_Z = 0;
        public int L_D_X, L_D_Y, H_D;
        public string L_D
        {
            set
            {
                // A single value such as "100" sets both widths; "100/150" sets X to 100 and Y to
                // 150.
                string[] arrStr = value.Split('/');
                if (arrStr.Length > 1)
                {
                    L_D_X = clsPub.ToInt(arrStr[0]);//垫层X宽度
                    L_D_Y = clsPub.ToInt(arrStr[1]);//垫层Y宽度
                }
                else
                {
                    L_D_X = clsPub.ToInt(arrStr[0]);//垫层X宽度
                    L_D_Y = clsPub.ToInt(arrStr[0]);//垫层Y宽度
                }
            }
        }
     
        public string Size_Z
        {
            set {

                // B_Z and H_Z come from the first two '*' parts; with one part, as in "500", H_Z
                // equals B_Z.
                string[] arrStr_ = value.Split('*');
                this.B_Z = clsPub.ToInt(arrStr_[0]);
                if (arrStr_.Length > 1)
                {
                    this.H_Z = clsPub.ToInt(arrStr_[1]);
                }
                else
                {
                    this.H_Z = this.B_Z;
                }
                // Each '/'-separated piece adds to Area_Z, which is not reset here, so setting
                // Size_Z twice sums both inputs.
                string[] arrStr = value.Split('/');
                for (int i = 0; i < arrStr.Length; i++)
                {
                    string[] arrTemp = arrStr[i].Split('*');
                    if (arrTemp.Length==3)
                    {
                        int B=clsPub.ToInt(arrTemp[0]);
                        int H=clsPub.ToInt(arrTemp[1]);
                        int N=clsPub.ToInt(arrTemp[2]);
                        this.Area_Z += B / 1000.0 * H / 1000.0 * N;

                    }
                    else if (arrTemp.Length == 2)
                    {
                        int D = clsPub.ToInt(arrTemp[0]);
                        int H=clsPub.ToInt(arrTemp[1]);
                        // A second part under 10 is a count of circles of diameter D, so "500*3"
                        // adds three times the rounded area of a circle of diameter 0.5. A second
                        // part of 10 or more makes the piece a D by H rectangle, each side divided
                        // by 1000.
                        if (H < 10)
                        {
                            int N = H;
                            this.Area_Z += clsPub.ROUND(D / 1000.0 / 2 * (D / 1000.0 / 2) * Math.PI) * N;
                        }
                        else
                        {
                            this.Area_Z += D / 1000.0 * H / 1000.0;
                        }

                    }
                    else
                    {
                        int D = clsPub.ToInt(arrTemp[0]);
                        this.Area_Z += clsPub.ROUND(D / 1000.0 / 2 * (D / 1000.0 / 2) * Math.PI);
                    }


                }
            }
        }
        #endregion
        public clsCakeDJ()
        {

        }
	}
}
