/*
 * Turns integer dimensions of two stacked blocks, a sloped frustum and the cushion layers into
 * quantity formulas returned as strings, not numbers. The setters L_D, L_SD and Z parse text into
 * the cushion, plain cushion and column fields. The GetWffs_ methods only read fields, dividing
 * each by 1000 before formatting volume, formwork and cushion expressions. The setters must
 * therefore run before the matching GetWffs_ call.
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
	public class clsCakeDJ1_WN
	{
        public int B1, B2, B3, B4, B5;
        public int A1, A2, A3;
        public int H1, H2;
        public int L_D_X, L_D_Y, H_D;//垫层X宽度，Y宽度，高度
        public int L_SD_X, L_SD_Y, H_SD;//素垫层X宽度，Y宽度，高度
        public string T_Concrete = "";//截面当量厚度
        public string T_Template = "";//四周模板当量厚度
        public int Z_b = 0;
        public int Z_h = 0;
        public double Area_Z = 0;

        public clsCakeDJ1_WN()
        {

        }
        #region 属性

        public string L_D
        {
            set
            {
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
        public string L_SD
        {
            set
            {
                string[] arrStr = value.Split('/');
                if (arrStr.Length > 1)
                {
                    L_SD_X = clsPub.ToInt(arrStr[0]);//垫层X宽度
                    L_SD_Y = clsPub.ToInt(arrStr[1]);//垫层Y宽度
                }
                else
                {
                    L_SD_X = clsPub.ToInt(arrStr[0]);//垫层X宽度
                    L_SD_Y = clsPub.ToInt(arrStr[0]);//垫层Y宽度
                }
            }
        }
        public string Z
        {
            set
            {
                // Z_h is left unchanged when the input has no '*', so "400" sets Z_b to 400 while
                // Z_h stays 0 on a new object.
                string[] arrStr_ = value.Split('*');

                if (arrStr_.Length > 0)
                {
                    Z_b = clsPub.ToInt(arrStr_[0]);
                }
                if (arrStr_.Length > 1)
                {
                    Z_h = clsPub.ToInt(arrStr_[1]);
                }

                string[] arrStr = value.Split('/');
                for (int i = 0; i < arrStr.Length; i++)
                {
                    string[] arrTemp = arrStr[i].Split('*');
                    if (arrTemp.Length == 3)
                    {
                        // These B1 and H1 are locals that hide the fields of the same name inside
                        // this loop, so the fields are not changed.
                        int B1 = clsPub.ToInt(arrTemp[0]);
                        int H1 = clsPub.ToInt(arrTemp[1]);
                        int N1 = clsPub.ToInt(arrTemp[2]);
                        Area_Z += B1 / 1000.0 * H1 / 1000.0 * N1;

                    }
                    else if (arrTemp.Length == 2)
                    {
                        int D1 = clsPub.ToInt(arrTemp[0]);
                        int H1 = clsPub.ToInt(arrTemp[1]);
                        // A second part below 10 is a circle count; otherwise the piece is a D by
                        // H rectangle. Area_Z accumulates across calls.
                        if (H1 < 10)
                        {
                            int N1 = H1;
                            Area_Z += clsPub.ROUND(D1 / 1000.0 / 2 * (D1 / 1000.0 / 2) * Math.PI) * N1;
                        }
                        else
                        {
                            Area_Z += D1 / 1000.0 * H1 / 1000.0;
                        }

                    }
                    else
                    {
                        int D1 = clsPub.ToInt(arrTemp[0]);
                        Area_Z += clsPub.ROUND(D1 / 1000.0 / 2 * (D1 / 1000.0 / 2) * Math.PI);
                    }


                }
            }
        }
        #endregion

        #region 方法

        public string GetWffs_V(string p_caleKind)
        {
            string wffs = "";
            double B1_M = B1 / 1000.0;
            double B2_M = B2 / 1000.0;
            double B3_M = B3 / 1000.0;
            double B4_M = B4 / 1000.0;
            double B5_M = B5 / 1000.0;
            double A1_M = A1 / 1000.0;
            double A2_M = A2 / 1000.0;
            double A3_M = A3 / 1000.0;
            double H1_M = H1 / 1000.0;
            double H2_M = H2 / 1000.0;
            // V1 sums two rectangular blocks, B1×A1×H1 and B3×A2×H2, rounded to three decimals.
            double V1 = Math.Round(B1_M * A1_M * H1_M + B3_M * A2_M * H2_M, 3);
            wffs = B1_M.ToString() + "*" + A1_M.ToString() + "*" + H1_M.ToString();
            //异形台
            double s1 = Math.Round(Math.Sqrt(B2_M * A1_M * B5_M * A3_M), 3);
            double V2 = ((B2_M * A1_M + B5_M * A3_M + s1) * H2_M / 3);
            // Example: B2=A1=1000, B5=A3=500, H2=300, H1=200 gives s1=0.5 and a frustum of
            // (1+0.25+0.5)×0.3/3=0.175, plus the 1×1×0.2 base block, so V2=0.375.
            V2 += B2_M * A1_M * H1_M;
            V2 = Math.Round(V2, 3);
            wffs = V1.ToString() + "+" + V2.ToString();
            if (T_Concrete != "")
            {
                // When clsCaleWorkNum.IsOperator accepts the first character, the text is appended
                // directly; otherwise a '+' joins it. The non-empty check guards Substring.
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)) == false)
                {
                    wffs += "+" + T_Concrete;
                }
                else
                {
                    wffs += T_Concrete;
                }
            }
            return wffs;
        }
        public string GetWffs_V_D(string p_caleKind)
        {
            string wffs = "";
            // Length widens A1 by the X margin on both sides, and width widens B1+B2 by the Y
            // margin; for example A1=1000 and L_D_X=100 give 1.2. The product is left as text.
            double Long = (A1 + L_D_X * 2) / 1000.0;
            double Width = (B1 + B2 + L_D_Y * 2) / 1000.0;
            double Height = H_D / 1000.0;

            wffs = Long.ToString() + "*" + Width.ToString() + "*" + Height.ToString();

            return wffs;
        }
        public string GetWffs_V_SD(string p_caleKind)
        {
            string wffs = "";
            // Adds the plain cushion margin outside the cushion margin on each side and uses its
            // own height H_SD.
            double Long = (A1 + L_D_X * 2 + L_SD_X * 2) / 1000.0;
            double Width = (B1 + B2 + L_D_Y * 2 + L_SD_Y * 2) / 1000.0;
            double Height = H_SD / 1000.0;

            wffs = Long.ToString() + "*" + Width.ToString() + "*" + Height.ToString();

            return wffs;
        }
        public string GetWffs_M(string p_caleKind)
        {
            string wffs = "";
            double B1_M = B1 / 1000.0;
            double B2_M = B2 / 1000.0;
            double B3_M = B3 / 1000.0;
            double B4_M = B4 / 1000.0;
            double B5_M = B5 / 1000.0;
            double A1_M = A1 / 1000.0;
            double A2_M = A2 / 1000.0;
            double A3_M = A3 / 1000.0;
            double H1_M = H1 / 1000.0;
            double H2_M = H2 / 1000.0;
            // M1 counts two B faces and one A face of each rectangular block, times that block's
            // height.
            double M1 = Math.Round((B1_M * 2 + A1_M) * H1_M + (B3_M * 2 + A2_M) * H2_M, 3);
            /////异形台
            double eLen = Math.Sqrt((B2_M - B5_M) * (B2_M - B5_M) + H2_M * H2_M);
            double mS = (A1_M + A3_M) * eLen / 2;
            // Operator precedence makes this ((A1−A3)/2)², the slant over half the A offset; for
            // example A1=1000, A3=600 and H2=300 give √(0.04+0.09)≈0.361. The B-width trapezoid mH
            // is counted twice in M2.
            double fLen = Math.Sqrt((A1_M - A3_M) / 2 * (A1_M - A3_M) / 2 + H2_M * H2_M);
            double mH = (B2_M + B5_M) * fLen / 2;

            double M2 = Math.Round((B2_M * 2 + A1_M) * H1_M + mS + mH * 2, 3);
            wffs = M1.ToString() + "+" + M2.ToString();
            if (T_Template != "")
            {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)) == false)
                {
                    wffs += "+" + T_Template;
                }
                else
                {
                    wffs += T_Template;
                }
            }
            return wffs;
        }
        public string GetWffs_M_D(string p_caleKind)
        {
            string wffs = "";
            double Long = (B1 + B2 + L_D_X * 2) / 1000.0;
            double Width = (A1 + L_D_Y * 2) / 1000.0;
            double Height = H_D / 1000.0;

            // Returns the perimeter times the height as an unevaluated 2*(L+W)*H string.
            wffs = "2*(" + Long.ToString() + "+" + Width.ToString() + ")*" + Height.ToString();
            return wffs;
        }
        #endregion

	}
}
