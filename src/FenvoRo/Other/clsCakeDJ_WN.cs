/*
 * Turns the sizes of a stepped foundation block, given in millimetres, into text formulas in
 * metres for concrete volume, formwork area and a levelling quantity. Callers set the public size
 * fields directly, or through the write-only L_D, L_SD and Z properties, which parse '/'- and
 * '*'-separated text into those fields. The GetWffs_ methods then read the fields and return
 * expression strings such as "1.2*0.8*0.3+...". GetWffs_V and GetWffs_M walk up to three tiers
 * from the bottom, take the blow-block height H_BlowB off the lowest tiers first, and append the
 * T_Concrete or T_Template extras. The _D and _SD variants size the widened outer layers, and
 * GetWffs_Staging passes the plan sizes and total depth to a shared parameter-substitution
 * routine.
 */
using System;

using System.Collections;
using PE.Para;

namespace FenvoRo.Other
{
    public class clsCakeDJ_WN
    {
        /// <summary>
        /// Tier one plan lengths and height in millimetres. Every formula divides them by 1000 to
        /// get metres, and tier one is built only when both lengths are positive and the height is
        /// non-zero.
        /// </summary>
        public int L1_1;
        public int L2_1;
        public int H_1;

        /// <summary>
        /// Tier two sizes. A negative length is an offset from tier one: L1_1 = 1000 with L1_2 =
        /// -200 gives 0.8 m. A negative H_2 makes this tier an inverted frustum, while a positive
        /// H_2 makes it a straight prism.
        /// </summary>
        public int L1_2;
        public int L2_2;
        public int H_2;

        /// <summary>
        /// Tier three sizes, with the same rules as tier two, but a negative length is taken off
        /// tier two's already resolved length.
        /// </summary>
        public int L1_3;
        public int L2_3;
        public int H_3;

        /// <summary>
        /// Per-side widening and layer heights for the outer layers used by GetWffs_V_D,
        /// GetWffs_M_D and GetWffs_V_SD. The widening is added twice, once for each side.
        /// </summary>
        public int L_D_X;
        public int L_D_Y;
        public int L_SD_X;
        public int L_SD_Y;
        public int H_D;
        public int H_SD;

        /// <summary>
        /// 找平面积 混凝土工程量单位 m3
        /// </summary>
        public string T_Concrete = "";
        /// <summary>
        /// 找平面积 模板工程量单位 m2
        /// </summary>
        public string T_Template = "";
        /// <summary>
        /// 找平计算方式
        /// </summary>
        public string MB_CaleKind = "支模";

        /// <summary>
        /// Write-only. "X/Y" sets L_D_X and L_D_Y separately, and a single value such as "100" sets
        /// both to that value, as converted by ToInt.
        /// </summary>
        public string L_D
        {
            set
            {
                string[] s = value.Split('/');
                if (s.Length > 1)
                {
                    L_D_X = Project.clsPub.ToInt(s[0]);
                    L_D_Y = Project.clsPub.ToInt(s[1]);
                }
                else
                {
                    L_D_X = Project.clsPub.ToInt(s[0]);
                    L_D_Y = Project.clsPub.ToInt(s[0]);
                }
            }
        }
        /// <summary>
        /// Same parsing as L_D, writing the second widening layer used only by GetWffs_V_SD.
        /// </summary>
        public string L_SD
        {
            set
            {
                string[] s = value.Split('/');
                if (s.Length > 1)
                {
                    L_SD_X = Project.clsPub.ToInt(s[0]);
                    L_SD_Y = Project.clsPub.ToInt(s[1]);
                }
                else
                {
                    L_SD_X = Project.clsPub.ToInt(s[0]);
                    L_SD_Y = Project.clsPub.ToInt(s[0]);
                }
            }
        }
        /// <summary>
        /// 窜浆尺限位 z不能为零才赋值
        /// </summary>
        public int Z_b = 0;
        /// <summary>
        /// Second size parsed from Z. It copies Z_b when Z holds no '*'.
        /// </summary>
        public int Z_h = 0;

        /// <summary>
        /// 窜浆类型 1：圆柱，2：方柱
        /// </summary>
        public int Kind_Z = 0;
        /// <summary>
        /// Running total built by the Z setter. It is only added to, so each assignment of Z adds
        /// onto whatever total is already held.
        /// </summary>
        public double Area_Z = 0;

        /// <summary>
        /// 吹气块高度 mm
        /// </summary>
        public int H_BlowB = 0;

        /// <summary>
        /// Write-only. The first '*'-split gives the sizes: "500*600" sets Z_b = 500 and Z_h = 600,
        /// and "500" sets both to 500 with Kind_Z = 1. The whole text is then split on '/' and each
        /// piece adds its own quantity to Area_Z.
        /// </summary>
        public string Z
        {
            set
            {
                string[] s = value.Split('*');
                if (s.Length > 0)
                {
                    Z_b = Project.clsPub.ToInt(s[0]);
                }
                if (s.Length > 1)
                {
                    Z_h = Project.clsPub.ToInt(s[1]);
                }
                else
                {
                    Z_h = Z_b;
                    Kind_Z = 1;//默认是圆柱
                }
                string[] vs = value.Split('/');
                for (int i = 0; i < vs.Length; i++)
                {//支窜量
                    string[] v = vs[i].Split('*');
                    // Three numbers are length and width in millimetres times a third factor that
                    // is not scaled: "400*300*2" adds 0.4*0.3*2 = 0.24.
                    if (v.Length == 3)
                    {//按立方 
                        int l = Project.clsPub.ToInt(v[0]);
                        int w = Project.clsPub.ToInt(v[1]);
                        int h = Project.clsPub.ToInt(v[2]);
                        Area_Z += l / 1000.0 * w / 1000.0 * h;
                    }
                    else if (v.Length == 2)
                    {
                        int l = Project.clsPub.ToInt(v[0]);
                        int w = Project.clsPub.ToInt(v[1]);
                        // With two numbers, a second value under 10 is a count of circles of
                        // diameter l. For "500*2", r = 0.25, the area rounds to 0.1963, and 0.3926
                        // is added. Otherwise the two numbers are a rectangle: "500*600" adds 0.3.
                        if (w < 10)
                        {
                            int h = w;
                            double r = l / 1000.0 / 2.0;
                            Area_Z += System.Math.Round(r*r*System.Math.PI, 4) * h;
                        }
                        else
                        {
                            Area_Z += (l / 1000.0) * (w / 1000.0);
                        }
                    }
                    else
                    {
                        // A single number is one circle of that diameter: "500" adds 0.1963.
                        int l = Project.clsPub.ToInt(v[0]);
                        double r = l / 1000.0 / 2.0;
                        Area_Z += System.Math.Round(r * r * System.Math.PI, 4);
                    }
                }
            }
        }

        public clsCakeDJ_WN()
        {
        }


        /// <summary>
        /// 得到混凝土体积工程量算式
        /// </summary>
        public string GetWffs_V(string p_caleKind)
        {
            string a = "";
            double l1_1 = L1_1 / 1000.0;
            double l2_1 = L2_1 / 1000.0;
            double h_1 = H_1 / 1000.0;

            double l1_2 = L1_2 / 1000.0;
            double l2_2 = L2_2 / 1000.0;
            double h_2 = H_2 / 1000.0;

            double l1_3 = L1_3 / 1000.0;
            double l2_3 = L2_3 / 1000.0;
            double h_3 = H_3 / 1000.0;

            double blowH = H_BlowB / 1000.0;
            // Negative lengths are resolved before the tier checks, so an offset larger than the
            // tier below leaves a non-positive length and the tier is skipped.
            if (l1_2 < 0) l1_2 = l1_1 + l1_2;
            if (l2_2 < 0) l2_2 = l2_1 + l2_2;

            if (l1_3 < 0) l1_3 = l1_2 + l1_3;
            if (l2_3 < 0) l2_3 = l2_2 + l2_3;

            // The blow block sits at the bottom, so tier one loses its full height. With h_1 = 0.3
            // and blowH = 0.5, h is -0.2 and the tier is dropped.
            if (l1_1 > 0 && l2_1 > 0 && h_1 != 0)
            {//方台
                double h = h_1;
                if (blowH > 0)
                {//减去吹气块体积
                    h -= blowH;
                }
                if (h > 0)
                {
                    a = l1_1 + "*" + l2_1 + "*" + h;
                }
            }
            if (l1_2 > 0 && l2_2 > 0 && h_2 != 0)
            {//四棱台 但是还得看h_2是正是负
                string v2 = "";
                if (h_2 > 0)
                {
                    double h = h_2;
                    // Only the part of the blow block above tier one comes off here. With h_1 =
                    // 0.3, blowH = 0.5 and h_2 = 0.4, the term becomes ...*0.2.
                    if (blowH > 0 && blowH > h_1)
                    {//减去吹气块体积
                        h -= blowH - h_1;
                    }
                    if (h > 0)
                    {
                        v2 = l1_2 + "*" + l2_2 + "*" + h;
                    }
                }
                else
                {//阴角四棱台
                    // Flipped to a positive depth here, so later code reading h_2 sees the
                    // magnitude whenever this branch ran.
                    h_2 = h_2 * -1;
                    double h = h_2;
                    if (blowH > 0 && blowH > h_1)
                    {//减去吹气块体积
                        h -= blowH - h_1;
                    }
                    if (h > 0)
                    {
                        // When the blow block cut part of the depth away, the cut section width is
                        // interpolated linearly from l1_2 toward l1_1 over the full depth. For
                        // l1_1 = 1.0, l1_2 = 0.6, h_2 = 0.4 and h = 0.2, sx = 0.6 + 2*0.1 = 0.8.
                        // The term then uses the frustum formula (A1 + A2 + sqrt(A1*A2))*h/3, with
                        // the root rounded to two places.
                        if (h < h_2)
                        {
                            double sx = l1_2 + 2 * System.Math.Round((h * (l1_1 - l1_2) / 2 / h_2),3);
                            double sy = l2_2 + 2 * System.Math.Round((h * (l2_1 - l2_2) / 2 / h_2), 3);
                            double suf_z = System.Math.Round(System.Math.Sqrt(sx * sy * l1_2 * l2_2), 2);
                            v2 = "(" + sx + "*" + sy + "+" + l1_2 + "*" + l2_2 + "+" + suf_z + ")*" + h + "/3";
                        }
                        else
                        {
                            double suf_z = System.Math.Round(System.Math.Sqrt(l1_1 * l2_1 * l1_2 * l2_2), 2);
                            v2 = "(" + l1_1 + "*" + l2_1 + "+" + l1_2 + "*" + l2_2 + "+" + suf_z + ")*" + h + "/3";
                        }
                    }
                }
                if (v2 != "")
                {
                    if (a == "")
                        a = v2;
                    else
                        a = a + "+" + v2;
                }
            }
            if (l1_3 > 0 && l2_3 > 0 && h_3 != 0)
            {//四棱台
                string v2 = "";
                if (h_3 > 0)
                {
                    double h = h_3;
                    // The blow-block part left after tiers one and two is taken off this tier.
                    if (blowH > 0 && blowH > h_1 + h_2)
                    {//减去吹气块体积
                        h -= blowH-h_1-h_2;
                    }
                    if (h > 0)
                    {
                        // The join below adds the "+" that separates this term from the tiers
                        // before it.
                        v2 = l1_3 + "*" + l2_3 + "*" + h;
                    }
                }
                else
                {//阴角四棱台
                    h_3 = h_3 * -1;
                    double h = h_3;
                    if (blowH > 0 && blowH > h_1 + h_2)
                    {//减去吹气块体积
                        h -= blowH - h_1 - h_2;
                    }
                    if (h > 0)
                    {
                        // Same interpolation as tier two, measured between tier two's and tier
                        // three's lengths over the depth h_3.
                        if (h < h_3)
                        {
                            double sx = l1_3 + 2 * System.Math.Round((h * (l1_2 - l1_3) / 2 / h_3), 3);
                            double sy = l2_3 + 2 * System.Math.Round((h * (l2_2 - l2_3) / 2 / h_3), 3);
                            double suf_z = System.Math.Round(System.Math.Sqrt(sx * sy * l1_3 * l2_3), 2);
                            v2 = "(" + sx + "*" + sy + "+" + l1_3 + "*" + l2_3 + "+" + suf_z + ")*" + h + "/3";
                        }
                        else
                        {
                            double suf_z = System.Math.Round(System.Math.Sqrt(l1_2 * l2_2 * l1_3 * l2_3), 2);
                            v2 = "(" + l1_2 + "*" + l2_2 + "+" + l1_3 + "*" + l2_3 + "+" + suf_z + ")*" + h + "/3";
                        }
                    }
                }
                if (v2 != "")
                {
                    if (a != "")
                        a = a + "+" + v2;
                    else
                        a = v2;
                }
            }
            // An extra that does not start with an operator (as judged by IsOperator) is joined
            // with '+'. One such as "-0.5" is appended as is.
            if (T_Concrete != "")
            {
                if (!Project.clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                {
                    a = a + "+" + T_Concrete;
                }
                else
                {
                    a += T_Concrete;
                }
            }
            return a;
        }
        /// <summary>
        /// 得到混凝土体积工程量算式
        /// </summary>
        public string GetWffs_V_D(string p_caleKind)
        {
            string a = "";
            if (H_BlowB > 0) return "";

            double l1_1 = (L1_1 + L_D_X * 2) / 1000.0;
            double l2_1 = (L2_1 + L_D_Y * 2) / 1000.0;
            double h_1 = H_D / 1000.0;

            a = l1_1 + "*" + l2_1 + "*" + h_1;
            return a;
        }
        /// <summary>
        /// 得到混凝土体积工程量算式
        /// </summary>
        public string GetWffs_V_SD(string p_caleKind)
        {
            string a = "";

            // Grows by both widening layers on each side: 1000 + 2*100 + 2*50 gives 1.3. Unlike
            // the _D variant, it has no blow-block check.
            double l1_1 = (L1_1 + L_D_X * 2 + L_SD_X * 2) / 1000.0;
            double l2_1 = (L2_1 + L_D_Y * 2 + L_SD_Y * 2) / 1000.0;
            double h_1 = H_SD / 1000.0;

            a = l1_1 + "*" + l2_1 + "*" + h_1;
            return a;
        }

        /// <summary>
        /// 得到模板工程量算式
        /// </summary>
        public string GetWffs_M(string p_caleKind)
        {
            string a = "";
            double l1_1 = L1_1 / 1000.0;
            double l2_1 = L2_1 / 1000.0;
            double h_1 = H_1 / 1000.0;

            double l1_2 = L1_2 / 1000.0;
            double l2_2 = L2_2 / 1000.0;
            double h_2 = H_2 / 1000.0;

            double l1_3 = L1_3 / 1000.0;
            double l2_3 = L2_3 / 1000.0;
            double h_3 = H_3 / 1000.0;

            double blowH = H_BlowB / 1000.0;
            if (l1_2 < 0) l1_2 = l1_1 + l1_2;
            if (l2_2 < 0) l2_2 = l2_1 + l2_2;

            if (l1_3 < 0) l1_3 = l1_2 + l1_3;
            if (l2_3 < 0) l2_3 = l2_2 + l2_3;

            if (l1_1 > 0 && l2_1 > 0 && h_1 != 0)
            {//方台
                double h = h_1;
                if (blowH > 0)
                {//减去吹气块体积
                    h -= blowH;
                }
                if (h > 0)
                {
                    a = "2*(" + l1_1 + "+" + l2_1 + ")*" + h;
                }
            }
            if (l1_2 > 0 && l2_2 > 0 && h_2 != 0)
            {//四棱台 但是还得看h_2是正是负
                string v2 = "";
                if (h_2 > 0)
                {
                    double h = h_2;
                    if (blowH > 0 && blowH > h_1)
                    {//减去吹气块体积
                        h = h_2 - (blowH - h_1);
                    }
                    if (h > 0)
                    {
                        v2 = "2*(" + l1_2 + "+" + l2_2 + ")*" + h;
                    }
                }
                else
                {//阴角四棱台
                    // Inverted tiers get formwork only under the default "支模" method. Any other
                    // MB_CaleKind leaves the tier's term empty.
                    if (MB_CaleKind == "支模")
                    {
                        //窜角
                        h_2 = h_2 * -1;
                        double h = h_2;
                        if (blowH > 0 && blowH > h_1)
                        {//减去吹气块体积
                            h = h_2 - (blowH - h_1);
                        }
                        if (h > 0)
                        {
                            // Each sloping face is a trapezoid. Its slant height comes from the
                            // half-difference of the other plan direction and the height, and its
                            // area is (top + bottom)*slant/2. For l1_1 = l2_1 = 1.0, l1_2 = l2_2 =
                            // 0.6 and h_2 = 0.4, the slant is sqrt(0.04 + 0.16) ≈ 0.4472 and each
                            // face is 0.358, giving "2*(0.358+0.358)".
                            if (h < h_2)
                            {
                                double c1 = l1_2 + 2 * System.Math.Round((h * (l1_1 - l1_2) / 2 / h_2), 3);
                                double c2 = l2_2 + 2 * System.Math.Round((h * (l2_1 - l2_2) / 2 / h_2), 3);
                                //真实梯形参数
                                double bh3 = System.Math.Sqrt((c2 - l2_2) / 2 * (c2 - l2_2) / 2 + h* h);
                                double bs3 = (c1 + l1_2) * bh3 / 2;
                                bh3 = System.Math.Sqrt((c1 - l1_2) / 2 * (c1 - l1_2) / 2 + h * h);
                                double bs4 = (c2 + l2_2) * bh3 / 2;
                                bs3 = System.Math.Round(bs3, 3);
                                bs4 = System.Math.Round(bs4, 3);
                                v2 = "2*(" + bs3 + "+" + bs4 + ")";
                            }
                            else
                            {
                                //真实梯形参数
                                double bh3 = System.Math.Sqrt((l2_1 - l2_2) / 2 * (l2_1 - l2_2) / 2 + h_2 * h_2);
                                double bs3 = (l1_1 + l1_2) * bh3 / 2;
                                bh3 = System.Math.Sqrt((l1_1 - l1_2) / 2 * (l1_1 - l1_2) / 2 + h_2 * h_2);
                                double bs4 = (l2_1 + l2_2) * bh3 / 2;
                                bs3 = System.Math.Round(bs3, 3);
                                bs4 = System.Math.Round(bs4, 3);
                                v2 = "2*(" + bs3 + "+" + bs4 + ")";
                            }
                        }
                    }
                }
                if (v2 != "")
                {
                    if (a != "")
                        a = a + "+" + v2;
                    else
                        a = v2;
                }
            }

            if (l1_3 > 0 && l2_3 > 0 && h_3 != 0)
            {//四棱台
                string v2 = "";
                if (h_3 > 0)
                {
                    // The upper prism tier uses its height above the blow-block void, as in the
                    // volume calculation.
                    double h = h_3;
                    if (blowH > 0 && blowH > h_1 + h_2)
                    {//减去吹气块体积
                        h = h_3 - (blowH - h_1 - h_2);
                    }
                    if (h > 0)
                    {
                        v2 = "2*(" + l1_3 + "+" + l2_3 + ")*" + h;
                    }
                }
                else
                {//阴角四棱台
                    if (MB_CaleKind == "支模")
                    {
                        //窜角
                        h_3 = h_3 * -1;
                        double h = h_3;
                        if (blowH > 0 && blowH > h_1 + h_2)
                        {//减去吹气块体积
                            h = h_3 - (blowH - h_1 - h_2);
                        }
                        if (h > 0)
                        {
                            // Same trapezoid method as tier two, but the face areas are rounded to
                            // two places instead of three.
                            if (h < h_3)
                            {
                                double c1 = l1_3 + 2 * System.Math.Round((h * (l1_2 - l1_3) / 2 / h_3), 3);
                                double c2 = l2_3 + 2 * System.Math.Round((h * (l2_2 - l2_3) / 2 / h_3), 3);
                                //真实梯形参数
                                double bh3 = System.Math.Sqrt((c2 - l2_3) / 2 * (c2 - l2_3) / 2 + h * h);
                                double bs3 = (c1 + l1_3) * bh3 / 2;
                                bh3 = System.Math.Sqrt((c1 - l1_3) / 2 * (c1 - l1_3) / 2 + h * h);
                                double bs4 = (c2 + l2_3) * bh3 / 2;
                                bs3 = System.Math.Round(bs3, 2);
                                bs4 = System.Math.Round(bs4, 2);
                                v2 = "2*(" + bs3 + "+" + bs4 + ")";
                            }
                            else
                            {
                                //真实梯形参数
                                double bh3 = System.Math.Sqrt((l2_2 - l2_3) / 2 * (l2_2 - l2_3) / 2 + h_3 * h_3);
                                double bs3 = (l1_2 + l1_3) * bh3 / 2;
                                bh3 = System.Math.Sqrt((l1_2 - l1_3) / 2 * (l1_2 - l1_3) / 2 + h_3 * h_3);
                                double bs4 = (l2_2 + l2_3) * bh3 / 2;
                                bs3 = System.Math.Round(bs3, 2);
                                bs4 = System.Math.Round(bs4, 2);
                                v2 = "2*(" + bs3 + "+" + bs4 + ")";
                            }
                        }
                    }
                }

                if (v2 != "")
                {
                    if (a != "")
                        a = a + "+" + v2;
                    else
                        a = v2;

                }
            }
            // Joined the same way as T_Concrete in GetWffs_V.
            if (T_Template != "")
            {
                if (!Project.clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)))
                {
                    a = a + "+" + T_Template;
                }
                else
                {
                    a += T_Template;
                }
            }
            return a;
        }
        /// <summary>
        /// 得到模板工程量算式
        /// </summary>
        public string GetWffs_M_D(string p_caleKind)
        {
            string a = "";
            if (H_BlowB > 0) return "";

            double l1_1 = (L1_1 + L_D_X * 2) / 1000.0;
            double l2_1 = (L2_1 + L_D_Y * 2) / 1000.0;
            double h_1 = H_D / 1000.0;

            a = "2*(" + l1_1 + "+" + l2_1 + ")*" + h_1;
            return a;
        }
        /// <summary>
        /// 得到找平面积
        /// </summary>
        public string GetWffs_Staging(string p_caleKind)
        {
            // The levelling quantity takes the plan size of tier one and the total depth of all
            // three tiers in metres. Negative tier heights count by their magnitude: 300 + |-400|
            // + 200 gives 0.9.
            string a = "";
            double l1_1 = L1_1 / 1000.0;
            double l2_1 = L2_1 / 1000.0;

            double d = (H_1 + System.Math.Abs(H_2) + System.Math.Abs(H_3)) / 1000.0;

            // The values are handed over as named B, H and Hc parameters, and GetWffsBySwapPara
            // builds the formula for the given calculation kind.
            ArrayList pl = new ArrayList();
            clsBasePara p_a = new clsBasePara();

            p_a.Name = "B";
            p_a.Value = l1_1.ToString();
            pl.Add(p_a);

            p_a = new clsBasePara();
            p_a.Name = "H";
            p_a.Value = l2_1.ToString();
            pl.Add(p_a);

            p_a = new clsBasePara();
            p_a.Name = "Hc";
            p_a.Value = d.ToString();
            pl.Add(p_a);

            a = Project.clsPub.GetWffsBySwapPara(pl,p_caleKind);

            return a;
        }

    }
}
