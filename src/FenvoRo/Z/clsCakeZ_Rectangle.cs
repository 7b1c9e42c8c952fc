/*
 * Turns the sizes, bar definition strings and settings of one rectangular or round block into bar
 * lists and quantity formulas. Each list builder evaluates its count expression once and adds
 * clsSingleJ items. Their shape codes and lengths come from clsPub helpers and the private
 * GetSingGuJ and GetOneSideGuJinLen overloads. Num is that count times a multiplier, and NumWffs
 * holds the same product as text. The string overloads of GetJCollection_GuJ end in the one taking
 * explicit sizes and bar counts, and the formula methods divide sizes by 1000 to get metres,
 * choosing round variants when D is positive; all methods read the public fields, so those must be
 * set first.
 */
using System;
using System.Collections.Generic;

namespace FenvoRo.Z
{
    /// <summary>
    /// Fields are public and unchecked. The J_* and Define_* strings are parsed by clsTag or clsIco
    /// afresh on every use, so a changed field takes effect on the next call with no refresh step.
    /// Sizes are whole numbers that the formula methods divide by 1000 to get metres.
    /// </summary>
    public class clsCakeZ_Rectangle
    {
        #region MyRegion

        //描述 Z块对象名称
        public string Name;
        //描述 所属层号
        public string FloorCode;
        //描述 柱子宽度
        public int B = 0;
        //描述 柱子宽度
        public int H = 0;
        //描述 柱子深度
        public int D = 0;
        //描述 高度（底部加腋高度,黑边尺寸）
        public int BH = 0;
        //描述 B边加腋宽度
        public int B1 = 0;
        //描述 B边加腋宽度
        public int B2 = 0;
        //描述 H边加腋宽度
        public int H1 = 0;
        //描述 H边加腋宽度
        public int H2 = 0;
        //描述 层高
        public int Hc;
        //描述 梁高
        public int Hl;
        //描述 ±0以下高度
        public int H_Blow;
        //描述 箍筋类型
        public string Kind_GuJ;
        //描述 辅助箍筋类型
        public string Kind_FGuJ;
        //描述 筋1
        public string J_J = "";
        //描述 筋21
        public string J_B = "";
        //描述 筋22
        public string J_H = "";
        //描述 筋3
        public string J_D = "";
        //描述 筋41
        public string J_GuJ = "";
        //描述 筋42
        public string J_FGuJ = "";
        //描述 保护层厚度
        public int BHC = 0;
        //描述 大筋类型 绑扎，机械接头
        public string DaJKind = "绑扎";
        //描述 混泥土标号
        public string ConcreteTab = "C20";
        //描述 钢筋类型
        public string LC = "";
        //描述 箍筋定义
        public string Define_GuJ = "";
        //描述 辅助箍筋定义
        public string Define_FGuJ = "";
        //描述 长度-搭接
        public string Len_DaJ = "";
        //描述 长度-筋脑 顶部
        public string Len_JM_Top = "";
        //描述 长度-筋脑 底部
        public string Len_JM_Blow = "";
        //描述 参数-长度-筋脑 顶部
        public int Para_Len_JM_Top = 0;
        //描述 参数-长度-筋脑 顶部
        public int Para_Len_JM_Blow = 0;
        //描述 筋9-混泥土
        public string T_Concrete = "";
        //描述 筋10-模板
        public string T_Template = "";
        //描述 筋11-穿板筒长度
        public string T_CrossLen = "";
        //描述 筋14-架设缆绳-出
        public string T_JSJLen_In = "";
        //描述 筋15-架设缆绳-入
        public string T_JSJLen_Out = "";
        //描述 主筋级别
        public string Para_JClass = "X";
        //描述 箍筋 自由输入
        public string J_Gu_Free = "";
        //描述 拉筋 自由输入
        public string J_La_Free = "";
        //描述 筋脑类型 自定义
        public string JMKind_Free = "";
        //描述 箍筋1
        public string J_Gu1 = "";
        //描述 箍筋2
        public string J_Gu2 = "";
        //描述 箍筋3
        public string J_Gu3 = "";
        //描述 箍筋4
        public string J_Gu4 = "";
        //描述 箍筋5
        public string J_Gu5 = "";
        //描述 箍筋1-级别
        public string J_La1 = "";
        //描述 箍筋2-级别
        public string J_La2 = "";
        //描述 箍筋3-级别
        public string J_La3 = "";
        //描述 箍筋4-级别
        public string J_La4 = "";
        //描述 箍筋5-级别
        public string J_La5 = "";
        //描述 筋脑1
        public int JMNum1 = 1;
        //描述 筋脑2
        public int JMNum2 = 1;
        //描述 筋脑3
        public int JMNum3 = 1;
        //描述 筋脑4
        public int JMNum4 = 1;
        //描述 筋脑5
        public int JMNum5 = 1;
        //描述 筋脑
        public string JM = "";
        //描述 筋脑类型1
        public string JMKind1 = "";
        //描述 筋脑类型2
        public string JMKind2 = "";
        //描述 筋脑类型3
        public string JMKind3 = "";
        //描述 筋脑类型4
        public string JMKind4 = "";
        //描述 筋脑类型5
        public string JMKind5 = "";
        //描述 筋脑面积
        public string JM_Area = "";
        //描述 筋脑出面积
        public string JM_Area_Out = "";
        //描述 筋脑长度
        public string JM_Len = "";
        //描述 筋脑长度 允许检索
        public string JM_Len_JSJ = "";
        //描述 筋脑长度 允许检索
        public string JM_Len_JSJ_Out = "";
        //描述 B边集合
        public string BStr = "";
        //描述 H边集合
        public string HStr = "";
        //描述 箍筋并列方式：0 常规 1 并列
        public int GuJinParallel = 0;
        //描述 样式-描述
        public string Style_Str = "";
        //描述 样式-代码
        public string Style_Code = "";
        //描述 取消计算工程量：1 取消
        public int State_CancelCalcWorkNum = 0;


        #endregion

        #region 方法

        //描述 更换大筋类型
        public void SetDaJKind(string p_DaJKind)
        {
            // "0" selects the default "绑扎" whatever the welding list holds. Text that
            // Project.clsPub.ToInt reads as a positive number is used as an index, so "2" stores
            // whatever GetWeldingKind(2) returns. Anything else, such as a kind name or "-1", is
            // stored as given.
            if (p_DaJKind == "0")
            {
                DaJKind = "绑扎";
            }
            else if (Project.clsPub.ToInt(p_DaJKind) > 0)
            {
                int l_num = Project.clsPub.ToInt(p_DaJKind);
                // A new clsWeldingKind is built on each call, and only the returned name is kept
                // on the object.
                PE.Config.clsWeldingKind _Kind = new PE.Config.clsWeldingKind();
                DaJKind = _Kind.GetWeldingKind(l_num);
            }
            else
            {
                // Stored verbatim, with no trimming and no check against known kinds.
                DaJKind = p_DaJKind;
            }
        }


        //描述 更换混泥土标号
        public void SetConcreteTab(string p_ConcreteTab)
        {
            // An empty string leaves ConcreteTab as it was, so the default "C20" or an earlier
            // value survives. The check also gives Substring(0, 1) below a character to read.
            if (p_ConcreteTab != "")
            {
                // A leading C in either case becomes upper case and the rest is kept as typed, so
                // "c30" becomes "C30".
                if (p_ConcreteTab.Substring(0, 1).ToUpper() == "C")
                {
                    ConcreteTab = "C" + p_ConcreteTab.Substring(1);
                }
                else if (Project.clsPub.ToInt(p_ConcreteTab) > 0)
                {
                    // A bare positive number gets the prefix, so "35" becomes "C35". Text that
                    // starts with another letter and does not convert to a positive number leaves
                    // ConcreteTab unchanged.
                    ConcreteTab = "C" + Project.clsPub.ToInt(p_ConcreteTab).ToString();
                }
            }
        }

        //描述 根据拉筋定义，和拉箍计算公式，获取简单矩形（无边漏形状）的2个拉筋相同时调用
        public PE.GJ.clsJCollection GetJCollection_LaJ(string p_numWffs, string p_JMKind, PE.GJ.clsTagJ p_tagJ_LaJ)
        {
            // Passes the tie tag as both tags, so the tie length and the two extra diameters added
            // in GetSingLaJ both come from p_tagJ_LaJ.
            return GetJCollection_LaJ(p_numWffs, p_JMKind, p_tagJ_LaJ, p_tagJ_LaJ);
        }

        //描述 根据拉筋定义，和拉箍计算公式，获取简单矩形（无边漏形状）的2个拉筋
        public PE.GJ.clsJCollection GetJCollection_LaJ(string p_numWffs, string p_JMKind, PE.GJ.clsTagJ p_tagJ_GuJ, PE.GJ.clsTagJ p_tagJ_LaJ)
        {
            // Returns an empty collection when p_JMKind is empty. Otherwise each tie group it adds
            // shares the count evaluated below.
            PE.GJ.clsJCollection l_JCollection = new PE.GJ.clsJCollection();
            // The count expression is evaluated once and reused as the base for every group. The
            // text is kept too, so NumWffs can show the product.
            int l_num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));
            if (p_JMKind != "")
            {
                // The kind string is parsed into a clsIco: its Name picks the layout and its
                // parameters supply sizes and counts. B and H here come from the kind, not from
                // the object's own B and H fields.
                PE.Ico.clsIco l_Ico = new PE.Ico.clsIco(p_JMKind);
                // These two layouts carry a count per direction. N_X ties run across the kind's B
                // size and N_Y ties across its H size, and each direction becomes its own item.
                if (l_Ico.Name == "双向拉筋矩形截面" || l_Ico.Name == "截面辅助拉筋")
                {
                    // Parameters go through ToInt like any other text. A count that does not
                    // convert to a positive number adds no item for that direction.
                    int l_B = Project.clsPub.ToInt(l_Ico.GetParaValue("B"));
                    int l_H = Project.clsPub.ToInt(l_Ico.GetParaValue("H"));
                    int l_N_B = Project.clsPub.ToInt(l_Ico.GetParaValue("N_X"));
                    int l_N_H = Project.clsPub.ToInt(l_Ico.GetParaValue("N_Y"));
                    // With N_X 0 and N_Y 3 the result holds a single H item.
                    if (l_N_B > 0)
                    {
                        // Length comes from the kind's B size plus twice the stirrup tag's
                        // diameter. Num and NumWffs are then overwritten with the grouped count.
                        PE.GJ.clsSingleJ l_singLaJ = GetSingLaJ(l_B, p_tagJ_GuJ, p_tagJ_LaJ);
                        l_singLaJ.Num = l_num * l_N_B;
                        // The expression is bracketed so a compound count stays intact: "a+b" with
                        // two ties becomes "(a+b)*2". A count of "12" gives Num 24 and NumWffs
                        // "(12)*2".
                        l_singLaJ.NumWffs = "(" + p_numWffs + ")*" + l_N_B;
                        l_JCollection.Add(l_singLaJ);
                    }
                    if (l_N_H > 0)
                    {
                        PE.GJ.clsSingleJ l_singLaJ = GetSingLaJ(l_H, p_tagJ_GuJ, p_tagJ_LaJ);
                        l_singLaJ.Num = l_num * l_N_H;
                        l_singLaJ.NumWffs = "(" + p_numWffs + ")*" + l_N_H;
                        l_JCollection.Add(l_singLaJ);
                    }
                }
                else
                {
                    // Other layouts have one count N, applied to a single direction only.
                    int l_B = Project.clsPub.ToInt(l_Ico.GetParaValue("B"));
                    int l_H = Project.clsPub.ToInt(l_Ico.GetParaValue("H"));
                    int l_N = Project.clsPub.ToInt(l_Ico.GetParaValue("N"));
                    // N of zero or less leaves the collection empty.
                    if (l_N > 0)
                    {
                        // "横向矩形截面" runs its ties across the H size, and every other name falls to
                        // the B size below.
                        if (l_Ico.Name == "横向矩形截面")
                        {
                            // Ties across the H size, N per counted position.
                            PE.GJ.clsSingleJ l_singLaJ = GetSingLaJ(l_H, p_tagJ_GuJ, p_tagJ_LaJ);
                            l_singLaJ.Num = l_num * l_N;
                            l_singLaJ.NumWffs = "(" + p_numWffs + ")*" + l_N;
                            l_JCollection.Add(l_singLaJ);
                        }
                        else
                        {
                            // Default direction: ties across the kind's B size.
                            PE.GJ.clsSingleJ l_singLaJ = GetSingLaJ(l_B, p_tagJ_GuJ, p_tagJ_LaJ);
                            l_singLaJ.Num = l_num * l_N;
                            l_singLaJ.NumWffs = "(" + p_numWffs + ")*" + l_N;
                            l_JCollection.Add(l_singLaJ);
                        }
                    }
                }

            }
            // May be empty when there is no kind or when every count is zero or less.
            return l_JCollection;
        }


        //描述 根据拉筋定义，和拉箍计算公式，获取任意形状的多个拉筋
        public PE.GJ.clsJCollection GetJCollection_LaJ_WithRamus(string p_numWffs, string p_Ramus, PE.GJ.clsTagJ p_tagJ_LaJ)
        {
            // Unlike GetJCollection_LaJ, this reads the object's own B and H rather than sizes
            // from a kind.
            PE.GJ.clsJCollection l_JCollection = new PE.GJ.clsJCollection();
            // An empty branch string returns before the count expression is evaluated.
            if (p_Ramus == "")
                return l_JCollection;
            // p_Ramus holds two per-direction counts separated by '*', read as parts 0 and 1. So
            // "3*2" asks for three ties across B and two across H.
            int l_num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));
            int l_num_x = Project.clsPub.GetNumberByString(p_Ramus, '*', 0);
            int l_num_y = Project.clsPub.GetNumberByString(p_Ramus, '*', 1);
            // With a count expression of "10" and "3*2", this item gets Num 30 and NumWffs
            // "(10)*3", and the H item below gets Num 20.
            if (l_num_x > 0)
            {
                // Built by the straight-piece stirrup helper with the tie tag, so its length is
                // the B length plus twice the tie diameter, under shape code "001". Only the Name
                // is changed, to "拉筋".
                PE.GJ.clsSingleJ l_singLaJ = GetSingGuJ(B, p_tagJ_LaJ);
                l_singLaJ.Name = "拉筋";
                l_singLaJ.Num = l_num * l_num_x;
                l_singLaJ.NumWffs = "(" + p_numWffs + ")*" + l_num_x;
                l_JCollection.Add(l_singLaJ);
            }
            if (l_num_y > 0)
            {
                // Same for the H direction, using part 1 of p_Ramus.
                PE.GJ.clsSingleJ l_singLaJ = GetSingGuJ(H, p_tagJ_LaJ);
                l_singLaJ.Name = "拉筋";
                l_singLaJ.Num = l_num * l_num_y;
                l_singLaJ.NumWffs = "(" + p_numWffs + ")*" + l_num_y;
                l_JCollection.Add(l_singLaJ);
            }

            // Empty when both parsed counts are zero or less.
            return l_JCollection;
        }

        //描述 根据箍筋定义，和箍筋计算公式，获取RECTANGLE截面的筋集合
        public PE.GJ.clsJCollection GetJCollection_GuJ(string p_numWffs, string p_JMKind, PE.GJ.clsTagJ p_tagJ_GuJ)
        {
            // Builds the stirrups described by one kind string. An empty kind returns an empty
            // collection.
            PE.GJ.clsJCollection l_JCollection = new PE.GJ.clsJCollection();
            int l_num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));
            if (p_JMKind != "")
            {
                // The J_D diameter feeds only the "多支矩形截面" branch, where it becomes the main bar
                // diameter.
                PE.Format.clsTag l_tag_J = new PE.Format.clsTag(J_D);
                double l_dia = l_tag_J.TagJ.Dia;
                PE.Ico.clsIco l_Ico = new PE.Ico.clsIco(p_JMKind);
                // Sizes come from the kind's own B and H parameters. Two calls with different
                // kinds on the same object can therefore describe different sections.
                int l_B = Project.clsPub.ToInt(l_Ico.GetParaValue("B"));
                int l_H = Project.clsPub.ToInt(l_Ico.GetParaValue("H"));
                // Multi-branch layout: hands the sizes, the counts and the branch text Z to the
                // explicit-size overload.
                if (l_Ico.Name == "多支矩形截面")
                {
                    // N_B and N_H are read from the kind, not totalled from J_B and J_H as in the
                    // two-argument overload.
                    int l_N_B = Project.clsPub.ToInt(l_Ico.GetParaValue("N_B"));
                    int l_N_H = Project.clsPub.ToInt(l_Ico.GetParaValue("N_H"));
                    string l_Z = l_Ico.GetParaValue("Z");
                    // Each count is reduced by 2 before passing. N_B 5 arrives as 3, and
                    // GetOneSideGuJinLen then splits that side into 3 + 1 = 4 spaces.
                    l_JCollection = GetJCollection_GuJ(l_B, l_H, p_numWffs, l_N_B - 2, l_N_H - 2, l_dia, l_Z, p_tagJ_GuJ);
                }
                else if (l_Ico.Name == "截面辅助拉筋")
                {
                    //不处理

                }
                else if (l_Ico.Name == "截面特殊箍(两边箍)")
                {
                    // Two-side layout: one item with shape code "118" and two side lengths. Class
                    // appends "G" to Para_JClass, so the default "X" gives "XG".
                    PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ_GuJ);
                    l_singGuJ.Name = "箍筋";
                    l_singGuJ.Rate = p_tagJ_GuJ.Rate;
                    l_singGuJ.Dia = p_tagJ_GuJ.Dia;
                    l_singGuJ.Num = l_num;
                    l_singGuJ.NumWffs = p_numWffs;
                    l_singGuJ.Class = Para_JClass + "G";
                    // Each side length comes from GetLen_rectangleGuJ with the cover BHC and the
                    // stirrup tag, B first, then H.
                    int l_len1 = Project.clsPub.GetLen_rectangleGuJ(l_B, BHC, p_tagJ_GuJ);
                    int l_len2 = Project.clsPub.GetLen_rectangleGuJ(l_H, BHC, p_tagJ_GuJ);
                    l_singGuJ.Code = Project.clsPub.GetJCode("118", l_len1, l_len2);
                    l_JCollection.Add(l_singGuJ);
                }
                else if (l_Ico.Name == "截面特殊箍(三边箍)")
                {
                    // Three-side layout: shape code "250" gets three lengths, the B side once and
                    // the H side twice.
                    PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ_GuJ);
                    l_singGuJ.Name = "箍筋";
                    l_singGuJ.Rate = p_tagJ_GuJ.Rate;
                    l_singGuJ.Dia = p_tagJ_GuJ.Dia;
                    l_singGuJ.Num = l_num;
                    l_singGuJ.NumWffs = p_numWffs;
                    l_singGuJ.Class = Para_JClass + "G";
                    int l_len1 = Project.clsPub.GetLen_rectangleGuJ(l_B, BHC, p_tagJ_GuJ);
                    int l_len2 = Project.clsPub.GetLen_rectangleGuJ(l_H, BHC, p_tagJ_GuJ);
                    l_singGuJ.Code = Project.clsPub.GetJCode("250", l_len1, l_len2, l_len2);
                    l_JCollection.Add(l_singGuJ);
                }
                else
                {
                    // Any other kind name, including names this method does not list, becomes one
                    // closed stirrup with shape code "300".
                    PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ_GuJ);
                    l_singGuJ.Name = "箍筋";
                    l_singGuJ.Rate = p_tagJ_GuJ.Rate;
                    l_singGuJ.Dia = p_tagJ_GuJ.Dia;
                    l_singGuJ.Num = l_num;
                    l_singGuJ.NumWffs = p_numWffs;
                    l_singGuJ.Class = Para_JClass + "G";
                    int l_len1 = Project.clsPub.GetLen_rectangleGuJ(l_B, BHC, p_tagJ_GuJ);
                    int l_len2 = Project.clsPub.GetLen_rectangleGuJ(l_H, BHC, p_tagJ_GuJ);
                    // Both lengths go to shape code "300", the same form GetSingGuJ uses for the
                    // outer stirrup.
                    l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
                    l_JCollection.Add(l_singGuJ);
                }
            }
            // Holds one item for the direct layouts. It holds none for "截面辅助拉筋" or an empty kind,
            // and whatever the delegated overload built for the multi-branch layout.
            return l_JCollection;
        }
        //描述 根据箍筋定义，和箍筋计算公式，获取RECTANGLE截面的筋集合
        public PE.GJ.clsJCollection GetJCollection_GuJ(string p_numWffs, string p_Ramus)
        {
            // Uses the object's own B and H with the J_GuJ tag. The bar counts of J_B and J_H are
            // totalled so the explicit-size overload can space the inner stirrups.
            PE.GJ.clsJCollection l_JCollection = new PE.GJ.clsJCollection();
            PE.Format.clsTag l_tag_GuJ = new PE.Format.clsTag(J_GuJ);

            //获取两边方向上的筋根数之和
            int l_NumB = 0;
            int l_NumH = 0;
            // Definitions are parsed fresh from the current field values on each call.
            PE.Format.clsTag l_tag_B = new PE.Format.clsTag(J_B);
            PE.Format.clsTag l_tag_H = new PE.Format.clsTag(J_H);
            // A definition may list several entries, and their Num values are added. A J_B listing
            // 2 bars and 1 bar gives l_NumB 3, while only the first entry's diameter, via TagJ, is
            // used later.
            for (int i = 0; i < l_tag_B.TagJList.Count; i++)
            {
                l_NumB += ((PE.GJ.clsJ)l_tag_B.TagJList[i]).Num;
            }
            for (int i = 0; i < l_tag_H.TagJList.Count; i++)
            {
                l_NumH += ((PE.GJ.clsJ)l_tag_H.TagJList[i]).Num;
            }

            // Passes the larger of the first B and H diameters, each truncated to int before
            // comparing, so 22.5 and 20 give 22.
            l_JCollection = GetJCollection_GuJ(B, H, p_numWffs, l_NumB, l_NumH, Project.clsPub.Max((int)l_tag_B.TagJ.Dia, (int)l_tag_H.TagJ.Dia), p_Ramus, l_tag_GuJ.TagJ);
            return l_JCollection;
        }

        //描述 根据箍筋定义，和箍筋计算公式，获取RECTANGLE截面的筋集合
        public PE.GJ.clsJCollection GetJCollection_GuJ(string p_numWffs, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Main stirrups: kind and definition come from Kind_GuJ and Define_GuJ.
            return GetJCollection_GuJ(p_numWffs, Kind_GuJ, Define_GuJ, p_tagJ, p_CI);
        }
        //描述 根据箍筋定义，和箍筋计算公式，获取RECTANGLE截面的筋集合
        public PE.GJ.clsJCollection GetJCollection_FGuJ(string p_numWffs, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Auxiliary stirrups use the same builder with Kind_FGuJ and Define_FGuJ.
            PE.GJ.clsJCollection l_JCollectionF = GetJCollection_GuJ(p_numWffs, Kind_FGuJ, Define_FGuJ, p_tagJ, p_CI);
            // For the "自定义" kind the first parsed item is dropped from the result. Other kinds are
            // returned unchanged.
            if (Kind_FGuJ == "自定义")
            {
                // The Count check keeps Remove(0) from running on an empty collection.
                if (l_JCollectionF.Count > 0)
                {
                    l_JCollectionF.Remove(0);
                }
            }
            return l_JCollectionF;
        }
        //描述 根据箍筋定义，和箍筋计算公式，获取RECTANGLE截面的筋集合
        public PE.GJ.clsJCollection GetJCollection_GuJ(string p_numWffs, string p_GuJKind, string p_Define_GuJ, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Order of tests matters. The custom kind returns first, then kinds starting with "输",
            // then kinds that differ from the definition's name, and only after that the named
            // layouts.
            PE.GJ.clsJCollection l_JCollection = new PE.GJ.clsJCollection();
            // Evaluated once. Every branch except "类型11" uses it as Num and copies p_numWffs as
            // NumWffs.
            int l_num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));

            // Custom kind: the definition is a ';'-separated list of space-separated fields.
            if (p_GuJKind == "自定义")
            {
                string l_Define_GuJ = Define_GuJ;

                // Each entry needs at least four fields. Field 0 is skipped and fields 1 to 3
                // become Rate, Dia and Code, so "a R 8 K" gives Rate "R", Dia 8 and Code "K". An
                // entry with fewer fields, including the empty one after a trailing ';', throws
                // IndexOutOfRangeException.
                string[] l_define_GuJs = l_Define_GuJ.Split(';');
                for (int i = 0; i < l_define_GuJs.Length; i++)
                {
                    string[] l_define_GuJ = l_define_GuJs[i].Split(' ');
                    // Built with the parameterless constructor, unlike the tag-based items
                    // elsewhere; the fields it needs are set one by one.
                    PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                    l_singGuJ.Name = "箍筋";
                    l_singGuJ.Num = l_num;
                    l_singGuJ.NumWffs = p_numWffs;
                    l_singGuJ.Rate = l_define_GuJ[1];
                    l_singGuJ.Dia = Project.clsPub.ToDouble(l_define_GuJ[2]);
                    l_singGuJ.Code = l_define_GuJ[3];
                    // Class follows the same rule as the other stirrups: Para_JClass plus "G".
                    l_singGuJ.Class = Para_JClass + "G";

                    l_JCollection.Add(l_singGuJ);
                }
                // Returns early, so the bar totals and kind names below are never consulted for
                // custom definitions.
                return l_JCollection;
            }

            // The definition string is parsed once. Its Name decides whether a named layout
            // applies, and its n_b, n_h, n_b1 and similar parameters give the bar spans of the
            // inner stirrups.
            PE.Ico.clsIco IcoGuJ = new PE.Ico.clsIco(p_Define_GuJ);
            // Total bar counts per side, summed over every entry of J_B and J_H as in the
            // two-argument overload.
            int l_NumB = 0;
            int l_NumH = 0;
            PE.Format.clsTag l_tag_B = new PE.Format.clsTag(J_B);
            PE.Format.clsTag l_tag_H = new PE.Format.clsTag(J_H);
            for (int i = 0; i < l_tag_B.TagJList.Count; i++)
            {
                l_NumB += ((PE.GJ.clsJ)l_tag_B.TagJList[i]).Num;
            }
            for (int i = 0; i < l_tag_H.TagJList.Count; i++)
            {
                l_NumH += ((PE.GJ.clsJ)l_tag_H.TagJList[i]).Num;
            }


            // A kind starting with "输" carries its own branch text after two characters, so
            // "输入4*3" hands "4*3" to the explicit-size overload. The empty check keeps Substring
            // from failing on "", but a one-character kind "输" still throws at Substring(2).
            if (p_GuJKind != "" && p_GuJKind.Substring(0, 1) == "输")
            {
                string l_Define_GuJ = p_GuJKind.Substring(2);
                // Only the first J_B diameter is passed as the main bar diameter here, where the
                // two-argument overload uses the larger of the B and H diameters.
                l_JCollection = GetJCollection_GuJ(B, H, p_numWffs, l_NumB, l_NumH, l_tag_B.TagJ.Dia, l_Define_GuJ, p_tagJ);
                return l_JCollection;
            }

            // A kind that does not match the definition's name is itself read as branch text, e.g.
            // kind "4*4" with a definition named "类型3". A definition named "类型11" skips this test,
            // so the kind then falls into the named branches below, and into the final default if
            // it is unlisted.
            if (p_GuJKind != IcoGuJ.Name && IcoGuJ.Name != "类型11")
            {
                // Here too the first J_B diameter is the main bar diameter.
                l_JCollection = GetJCollection_GuJ(B, H, p_numWffs, l_NumB, l_NumH, l_tag_B.TagJ.Dia, p_GuJKind, p_tagJ);
                return l_JCollection;
            }


            // Outer closed stirrup plus one "302" item whose length is the half-diagonal of the
            // inner rectangle plus two diameters. With B = H = 600, BHC 30 and Dia 10, each half
            // side is (600 − 60 + 20) / 2 = 280. The root of 280² + 280² is about 395.98, plus 20
            // gives 415.98, cast to 415.
            if (p_GuJKind == "类型3")
            {
                // The object built here is replaced at once by the GetSingGuJ result.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                // First item: the outer closed stirrup over the object's B and H.
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // p_tagJ.Dia is a double, so this halving is floating-point, unlike the int
                // halving in "类型4" to "类型6".
                int l_GuJLen = (int)(Math.Sqrt((B - 2 * BHC + 2 * p_tagJ.Dia) / 2 * ((B - 2 * BHC + 2 * p_tagJ.Dia) / 2) + (H - 2 * BHC + 2 * p_tagJ.Dia) / 2 * ((H - 2 * BHC + 2 * p_tagJ.Dia) / 2)) + 2 * p_tagJ.Dia);
                l_singGuJ.Code = Project.clsPub.GetJCode("302", l_GuJLen);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "类型4")
            {
                // Outer stirrup plus a "702" item. Its two end lengths span n_b bars on B and n_h
                // bars on H, and the middle length joins them diagonally.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                // n_b is the number of bars the B span covers; n_h below does the same for the H
                // side.
                int l_includeNum = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                // GetOneSideGuJinLen parses J_B or J_H again to space the bars.
                int l_GuJLen1 = GetOneSideGuJinLen(p_tagJ, l_includeNum, "B");
                l_includeNum = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                int l_GuJLen2 = GetOneSideGuJinLen(p_tagJ, l_includeNum, "H");

                // The subtraction and the division by 2 run in int before the value is stored as
                // double, so an odd difference loses its half: 600 − 60 − 201 = 339 gives 169, not
                // 169.5.
                double clen_l1 = (B - 2 * BHC - l_GuJLen1) / 2;
                double clen_l2 = (H - 2 * BHC - l_GuJLen2) / 2;
                // Diagonal over the two leftover halves plus two diameters, truncated by the int
                // cast. Halves 170 and 120 with Dia 10 give about 208.09 + 20, so 228.
                int l_GuJLen = (int)(Math.Sqrt(clen_l1 * clen_l1 + clen_l2 * clen_l2) + 2 * p_tagJ.Dia);
                l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // Shape code "702" takes the B span, the diagonal and the H span, in that order.
                l_singGuJ.Code = Project.clsPub.GetJCode("702", l_GuJLen1, l_GuJLen, l_GuJLen2);
                l_JCollection.Add(l_singGuJ);
            }

            else if (p_GuJKind == "类型5")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                // Like "类型4", but only the H side spans bars (n_h). The B half uses the whole
                // inner width, and shape code "509" takes the span and the diagonal.
                int l_includeNum = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                int l_GuJLen1 = GetOneSideGuJinLen(p_tagJ, l_includeNum, "H");
                // Integer halving again: B 601 with BHC 30 gives 541 / 2 = 270.
                double clen_l1 = (B - 2 * BHC) / 2;
                double clen_l2 = (H - 2 * BHC - l_GuJLen1) / 2;
                int l_GuJLen = (int)(Math.Sqrt(clen_l1 * clen_l1 + clen_l2 * clen_l2) + 2 * p_tagJ.Dia);
                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // Shape code "509" takes the span first, then the diagonal.
                l_singGuJ.Code = Project.clsPub.GetJCode("509", l_GuJLen1, l_GuJLen);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "类型6")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                // Mirror of "类型5": the B side spans n_b bars and the H half uses the whole inner
                // depth.
                int l_includeNum = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                int l_GuJLen1 = GetOneSideGuJinLen(p_tagJ, l_includeNum, "B");
                double clen_l1 = (B - 2 * BHC - l_GuJLen1) / 2;
                double clen_l2 = (H - 2 * BHC) / 2;
                int l_GuJLen = (int)(Math.Sqrt(clen_l1 * clen_l1 + clen_l2 * clen_l2) + 2 * p_tagJ.Dia);
                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                l_singGuJ.Code = Project.clsPub.GetJCode("509", l_GuJLen1, l_GuJLen);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "类型7")
            {
                // Round-section layout, so the lengths come from D rather than B or H. With D 800,
                // BHC 30 and Dia 10 the first length is 760, and the second is MaoLen from p_CI.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // The int cast truncates after 2 × Dia is added, so Dia 12.5 adds the full 25.
                int l_len1 = (int)(D - 2 * BHC + 2 * p_tagJ.Dia);
                // Project.clsPub.Max sets a floor of 300: MaoLen 250 gives 300 and MaoLen 450
                // gives 450.
                int l_len2 = Project.clsPub.Max(p_CI.MaoLen, 300);
                l_singGuJ.Code = Project.clsPub.GetJCode("007", l_len1, l_len2);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "类型8")
            {
                // First item as in "类型7", but its code is written directly as text. For the
                // numbers above that gives "007|A=760,B=300" without going through GetJCode.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                int l_len1 = (int)(D - 2 * BHC + 2 * p_tagJ.Dia);
                int l_len2 = Project.clsPub.Max(p_CI.MaoLen, 300);
                l_singGuJ.Code = "007|A=" + l_len1 + ",B=" + l_len2;
                l_JCollection.Add(l_singGuJ);

                // The second item uses the parameterless constructor, with its fields set
                // explicitly.
                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ.Name = "箍筋";
                // Four of these per counted position: Num is the count times 4, and NumWffs wraps
                // the expression, e.g. "(20)*4".
                l_singGuJ.Num = l_num * 4;
                l_singGuJ.NumWffs = "(" + p_numWffs + ")*4";
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // l_wide is an int, so the divisions below are integer divisions taken left to
                // right. l_wide / 2 * l_wide / 2 means ((l_wide / 2) * l_wide) / 2.
                int l_wide = Project.clsPub.ROUND(D - 2 * BHC + 2 * p_tagJ.Dia);
                // With l_wide 760, 380 × 760 / 2 = 144400 and 253 × 760 / 3 = 64093. The root of
                // 80307 is about 283.38; doubled that is 566.77, and 20 more for Dia 10 gives
                // 586.77 before ROUND.
                l_len1 = Project.clsPub.ROUND(2 * Math.Sqrt(l_wide / 2 * l_wide / 2 - l_wide / 3 * l_wide / 3) + 2 * p_tagJ.Dia);
                l_singGuJ.Code = Project.clsPub.GetJCode("001", l_len1);
                l_JCollection.Add(l_singGuJ);

            }
            else if (p_GuJKind == "类型9")
            {
                // Round section again: the "007" item plus one closed "300" item. Its sides are
                // the chord length from "类型8" and a third of l_wide plus two diameters.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                int l_len1 = (int)(D - 2 * BHC + 2 * p_tagJ.Dia);
                int l_len2 = Project.clsPub.Max(p_CI.MaoLen, 300);
                l_singGuJ.Code = Project.clsPub.GetJCode("007", l_len1, l_len2);
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // Rounded from the same inner width as the first item's length.
                int l_wide = Project.clsPub.ROUND(D - 2 * BHC + 2 * p_tagJ.Dia);
                l_len1 = Project.clsPub.ROUND(2 * Math.Sqrt(l_wide / 2 * l_wide / 2 - l_wide / 3 * l_wide / 3) + 2 * p_tagJ.Dia);
                // l_wide / 3 is integer division: for 760 it is 253, plus 20 gives 273.
                l_len2 = Project.clsPub.ROUND(l_wide / 3 + 2 * p_tagJ.Dia);
                l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "类型10")
            {
                // The same "007" item, then two "300" items with the same two lengths in swapped
                // order, so each counted position gets three items.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                int l_len1 = (int)(D - 2 * BHC + 2 * p_tagJ.Dia);
                int l_len2 = Project.clsPub.Max(p_CI.MaoLen, 300);
                l_singGuJ.Code = Project.clsPub.GetJCode("007", l_len1, l_len2);
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // Same inner width as the first item, rounded once and shared by both "300" items.
                int l_wide = Project.clsPub.ROUND(D - 2 * BHC + 2 * p_tagJ.Dia);
                l_len1 = Project.clsPub.ROUND(2 * Math.Sqrt(l_wide / 2 * l_wide / 2 - l_wide / 3 * l_wide / 3) + 2 * p_tagJ.Dia);
                l_len2 = Project.clsPub.ROUND(l_wide / 3 + 2 * p_tagJ.Dia);
                l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // Order reversed from the previous item: third-width first, chord second.
                l_len1 = Project.clsPub.ROUND(l_wide / 3 + 2 * p_tagJ.Dia);
                l_len2 = Project.clsPub.ROUND(2 * Math.Sqrt(l_wide / 2 * l_wide / 2 - l_wide / 3 * l_wide / 3) + 2 * p_tagJ.Dia);
                l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "类型11")
            {
                // Ignores the count expression: Num is fixed at 1 and NumWffs is not set here. The
                // five lengths go to shape code "804".
                int l_len1, l_len2, l_len3, l_len4, l_len5;
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagJ);
                l_singGuJ.Name = "箍筋";
                l_singGuJ.Num = 1;
                l_singGuJ.Dia = p_tagJ.Dia;
                l_singGuJ.Rate = p_tagJ.Rate;
                l_singGuJ.Class = Para_JClass + "G";
                // Hc 3000 with Para_Len_JM_Top 500 and Para_Len_JM_Blow 700 gives l_len1 1800 and
                // l_len2 1200. A top-plus-bottom sum above Hc clamps l_len1 to 0.
                l_len1 = Hc - Para_Len_JM_Top - Para_Len_JM_Blow;
                l_len2 = Para_Len_JM_Top + Para_Len_JM_Blow;
                if (l_len1 < 0)
                    l_len1 = 0;
                // The two spacings are taken straight from the tag.
                l_len3 = p_tagJ.FJMSpace;
                l_len4 = p_tagJ.JMSpace;
                // Only the 2 × Dia term is cast to int, so Dia 12.5 adds 25 to D − 2 × BHC.
                l_len5 = D - 2 * BHC + (int)(2 * p_tagJ.Dia);
                // Order: span, top plus bottom, the two tag spacings, then the inner round width.
                l_singGuJ.Code = Project.clsPub.GetJCode("804", l_len1, l_len2, l_len3, l_len4, l_len5);
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "3x3")
            {
                // Grid kinds "NxM" start with the outer stirrup. Across all listed grids, an odd
                // first number adds one straight "H" piece and an odd second number one straight
                // "B" piece. The first number sets the inner "B" stirrups (3 none, 4 or 5 one, 6
                // or 7 two, 8 three, spans from n_b or n_b1..n_b3), and the second sets the inner
                // "H" stirrups the same way. Every piece shares Num and NumWffs.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Straight piece: shape code "001" over the B length plus two diameters.
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Straight piece over the H length plus two diameters.
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs =  p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "3x4")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // The inner stirrup's H side spans n_h bars counted from J_H, and its B side is
                // the full closed length.
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "4x3")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Mirror: the B side spans n_b bars and the H side is full length.
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "4x4")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs; 
                l_JCollection.Add(l_singGuJ);
 
 
                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                // In "4x4" the inner B and H stirrups replace the straight pieces, since both
                // numbers are even.
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "4x5")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "5x4")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "5x5")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "5x6")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Two inner H stirrups with separate spans, n_h1 and n_h2.
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "6x5")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Two inner B stirrups with separate spans, n_b1 and n_b2.
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "6x6")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "6x7")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "7x6")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "7x7")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "7x8")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Third inner H stirrup for the 8 on the H side, span n_h3.
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h3"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "8x7")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                // Third inner B stirrup, span n_b3.
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b3"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else if (p_GuJKind == "8x8")
            {
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);


                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nb = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_b3"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nb, "B");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                int l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h1"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h2"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);

                l_singGuJ = new PE.GJ.clsSingleJ();
                l_nh = Project.clsPub.ToInt(IcoGuJ.GetParaValue("n_h3"));
                l_singGuJ = GetSingGuJ(p_tagJ, l_nh, "H");
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            else
            {
                // Any other kind gets only the outer closed stirrup. That covers a "类型1" that
                // matched its definition name, or an unlisted kind reached through a "类型11"
                // definition.
                PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ();
                l_singGuJ = GetSingGuJ(p_tagJ);
                l_singGuJ.Num = l_num;
                l_singGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singGuJ);
            }
            return l_JCollection;
        }

        //描述 根据箍筋定义，和箍筋计算公式，获取RECTANGLE截面的筋集合
        public PE.GJ.clsJCollection GetJCollection_GuJ(int p_B, int p_H, string p_numWffs, int p_N_B,
            int p_N_H, double p_ZJDia, string p_Ramus, PE.GJ.clsTagJ p_tagJ_GuJ)
        {
            // p_Ramus has the form "x*y", and each part may carry a suffix. "-n" sets the inner
            // stirrups' bar span directly. "/k" takes k off the branch count and adds k straight
            // pieces instead. p_N_B and p_N_H are the bar counts per side used for spacing.
            int _N_H = 0;
            int _N_B = 0;
            // Count expression evaluated once; it is the base for every item.
            int l_num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));
            PE.GJ.clsJCollection l_JCollection = new PE.GJ.clsJCollection();
            // Branch counts per direction, raised to at least 2. With p_Ramus "" and GuJinParallel
            // 0 both counts end at 2, so the result is just the outer closed stirrup.
            int l_num_x = Project.clsPub.GetNumberByString(p_Ramus, '*', 0);
            int l_num_y = Project.clsPub.GetNumberByString(p_Ramus, '*', 1);
            if (l_num_x < 2) l_num_x = 2;
            if (l_num_y < 2) l_num_y = 2;
            // Default bar span of the inner stirrups, from GetGuJIncludeNum with the branch count
            // and the bar count.
            int _l_num_x = Project.clsPub.GetGuJIncludeNum(l_num_x, p_N_B);
            int _l_num_y = Project.clsPub.GetGuJIncludeNum(l_num_y, p_N_H);
            string[] l_ramus = p_Ramus.Split('*');
            //默认当成外面的大箍筋的筋数还多出一根
            if (l_ramus.Length > 0)
            {
                // A '-' in the first part sets the span from the number after it, so "6-3" makes
                // _l_num_x 3.
                string[] CKL_num = l_ramus[0].Split('-');
                if (CKL_num.Length > 1)
                {
                    _l_num_x = Project.clsPub.GetNumberByString(l_ramus[0], '-', 1);
                }
                // A '/' splits off an extra count. The text after it, "2" in "6/2", becomes _N_B
                // and is taken off the branch count read above, turning 6 into 4.
                CKL_num = l_ramus[0].Split('/');
                if (CKL_num.Length > 1)
                {
                    _N_B = Project.clsPub.ToInt(CKL_num[1]);
                    l_num_x -= _N_B;
                }
            }
            if (l_ramus.Length > 1)
            {
                // The second part takes the same '-' and '/' suffixes for the H direction.
                string[] CKL_num = l_ramus[1].Split('-');
                if (CKL_num.Length > 1)
                {
                    _l_num_y = Project.clsPub.GetNumberByString(l_ramus[1], '-', 1);
                }
                CKL_num = l_ramus[1].Split('/');
                if (CKL_num.Length > 1)
                {
                    // "4/1" in the second part sets _N_H to 1 and takes one H branch off.
                    _N_H = Project.clsPub.ToInt(CKL_num[1]);
                    l_num_y -= _N_H;
                }
            }

            // Clamped again after the '/' subtraction: a count of 3 less 2 gives 1 and is raised
            // to 2. The spans are clamped the same way.
            if (l_num_x < 2) l_num_x = 2;
            if (l_num_y < 2) l_num_y = 2;
            if (_l_num_x < 2) _l_num_x = 2;
            if (_l_num_y < 2) _l_num_y = 2;


            // temp_num holds how many side-by-side stirrups were made. temp_num2 and temp_num3
            // become 1 when that already covered the inner B or H stirrups, which suppresses them
            // further down.
            int temp_num = 0;
            int temp_num2 = 0;
            int temp_num3 = 0;
            PE.GJ.clsSingleJ l_singleGuJ = new PE.GJ.clsSingleJ();
            //描述 边筋下面

            if (GuJinParallel == 0 || (l_num_x < 4 && l_num_y < 4))
            {
                // Ordinary layout, or side-by-side mode with both counts under 4, gives one outer
                // closed stirrup. When GuJinParallel is neither 0 nor 1 and a count is 4 or more,
                // none of these three branches runs and no outer stirrup is added.
                l_singleGuJ = GetSingGuJ(p_B, p_H, p_tagJ_GuJ);
                l_singleGuJ.Num = l_num;
                l_singleGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singleGuJ);
            }
            else if (GuJinParallel == 1 && l_num_x >= 4)
            {
                // Side-by-side along B is tested before H, so it wins when both counts are 4 or
                // more; it makes l_num_x / 2 closed stirrups. The B side comes from GetB_GuJ with
                // the J_J diameter and p_N_B + 2 bars, the H side from GetLen_rectangleGuJ on the
                // full H. Six branches with count 10 give Num 30 and NumWffs "(10)*3".
                PE.Format.clsTag l_tag_J = new PE.Format.clsTag(J_J);
                int _len_B = Project.clsPub.GetB_GuJ(p_B, BHC, l_num_x, p_N_B + 2, l_tag_J.TagJ.Dia, p_tagJ_GuJ.Dia);//加2是上下边筋
                int _len_H = Project.clsPub.GetLen_rectangleGuJ(p_H, BHC, p_tagJ_GuJ.Dia);
                temp_num = l_num_x / 2;
                l_singleGuJ = new PE.GJ.clsSingleJ(p_tagJ_GuJ);
                l_singleGuJ.Name = "箍筋";
                l_singleGuJ.Rate = p_tagJ_GuJ.Rate;
                l_singleGuJ.Dia = p_tagJ_GuJ.Dia;
                l_singleGuJ.Code = Project.clsPub.GetJCode("300", _len_B, _len_H);
                l_singleGuJ.Class = Para_JClass + "G";
                // Num multiplies the count by the number of side-by-side stirrups.
                l_singleGuJ.Num = l_num * temp_num;
                l_singleGuJ.NumWffs = "(" + p_numWffs + ")*" + temp_num.ToString();
                l_JCollection.Add(l_singleGuJ);
                //此处标记已经算过1倍的d了 

                temp_num2 = 1;
            }
            else if (GuJinParallel == 1 && l_num_y >= 4)
            {
                // Side-by-side along H runs only when B has fewer than 4 branches. The roles of
                // the sides swap, and temp_num3 suppresses the inner H stirrups. When the B branch
                // ran instead, the H count goes to the inner-stirrup logic below even at 4 or
                // more.
                PE.Format.clsTag l_tag_J = new PE.Format.clsTag(J_J);
                int _len_B = Project.clsPub.GetLen_rectangleGuJ(p_B, BHC, p_tagJ_GuJ.Dia);
                int _len_H = Project.clsPub.GetB_GuJ(p_H, BHC, l_num_y, p_N_H + 2, l_tag_J.TagJ.Dia, p_tagJ_GuJ.Dia);
                temp_num = l_num_y / 2;
                l_singleGuJ = new PE.GJ.clsSingleJ(p_tagJ_GuJ);
                l_singleGuJ.Name = "箍筋";
                l_singleGuJ.Rate = p_tagJ_GuJ.Rate;
                l_singleGuJ.Dia = p_tagJ_GuJ.Dia;
                l_singleGuJ.Code = Project.clsPub.GetJCode("300", _len_B, _len_H);
                l_singleGuJ.Class = Para_JClass + "G";
                l_singleGuJ.Num = l_num * temp_num;
                l_singleGuJ.NumWffs = "(" + p_numWffs + ")*" + temp_num.ToString();
                l_JCollection.Add(l_singleGuJ);
                //此处标记已经算过1倍的d了 
                temp_num3 = 1;
            }

            //描述 中间的 B情况
            int l_type_num_B = 0;
            // An odd B count adds one straight piece over the H length and then becomes even, so 7
            // becomes a straight piece plus 6.
            if ((l_num_x) % 2 == 1)
            {
                // Built with the straight-piece helper from p_H, so its length is the H length
                // plus two diameters.
                l_singleGuJ = GetSingGuJ(p_H, p_tagJ_GuJ);
                l_singleGuJ.Num = l_num;
                l_singleGuJ.NumWffs = p_numWffs;
                l_JCollection.Add(l_singleGuJ);
                l_num_x -= 1;
            }
            // Even counts 4 to 16 map to (count − 2) / 2 inner B stirrups. A count of 2, or one
            // above 16, maps to 0 and adds none.
            switch (l_num_x)
            {
                case 4: l_type_num_B = 1;
                    break;
                case 6: l_type_num_B = 2;
                    break;
                case 8: l_type_num_B = 3;
                    break;
                case 10: l_type_num_B = 4;
                    break;
                case 12: l_type_num_B = 5;
                    break;
                case 14: l_type_num_B = 6;
                    break;
                case 16: l_type_num_B = 7;
                    break;
            }
            // Skipped when side-by-side B stirrups were already made. The inner B stirrups are
            // identical, so one item carries them all: 6 branches with count 10 give Num 20 and
            // NumWffs "(10)*2". With a single stirrup NumWffs is the plain expression.
            if (l_type_num_B > 0 && temp_num2 == 0)
            {
                // The B side spans _l_num_x bars spaced over p_N_B bars with main diameter
                // p_ZJDia, and the H side is the full closed length.
                l_singleGuJ = GetSingGuJ(p_B, p_H, p_N_B, _l_num_x, p_ZJDia, p_tagJ_GuJ, "B");
                if (l_type_num_B > 1)
                    l_singleGuJ.NumWffs = "(" + p_numWffs + ")*" + l_type_num_B.ToString(); else l_singleGuJ.NumWffs = p_numWffs;

                l_singleGuJ.Num = l_num * l_type_num_B;
                l_JCollection.Add(l_singleGuJ);
            }

            //描述 中间的 H情况
            int l_type_num_H = 0;
            // Same rule for H: an odd count first adds a straight piece over the B length.
            if ((l_num_y) % 2 == 1)
            {
                l_singleGuJ = GetSingGuJ(p_B, p_tagJ_GuJ);
                l_singleGuJ.NumWffs = p_numWffs;
                l_singleGuJ.Num = l_num;
                l_JCollection.Add(l_singleGuJ);
                l_num_y -= 1;
            }
            // Same mapping as for B, from 4 → 1 up to 16 → 7.
            switch (l_num_y)
            {
                case 4: l_type_num_H = 1;
                    break;
                case 6: l_type_num_H = 2;
                    break;
                case 8: l_type_num_H = 3;
                    break;
                case 10: l_type_num_H = 4;
                    break;
                case 12: l_type_num_H = 5;
                    break;
                case 14: l_type_num_H = 6;
                    break;
                case 16: l_type_num_H = 7;
                    break;
            }
            // Skipped only when side-by-side H stirrups were made; the B-side flag does not block
            // this.
            if (l_type_num_H > 0 && temp_num3 == 0)
            {
                // The H side spans _l_num_y bars over p_N_H, and the B side is the full closed
                // length.
                l_singleGuJ = GetSingGuJ(p_B, p_H, p_N_H, _l_num_y, p_ZJDia, p_tagJ_GuJ, "H");
                l_singleGuJ.Num = l_num * l_type_num_H;
                if (l_type_num_H > 1)
                    l_singleGuJ.NumWffs = "(" + p_numWffs + ")*" + l_type_num_H.ToString(); else l_singleGuJ.NumWffs = p_numWffs;

                l_JCollection.Add(l_singleGuJ);
            }

            //描述 上下多余的H筋
            if (_N_H > 0)
            {
                // The H branches split off with '/' become _N_H straight pieces over the B length,
                // the same piece an odd H count adds. "4/2" in the second part gives Num = count ×
                // 2.
                l_singleGuJ = GetSingGuJ(p_B, p_tagJ_GuJ);
                l_singleGuJ.Num = l_num * _N_H;
                // Plain expression for one extra, bracketed product for more.
                if (_N_H > 1)
                    l_singleGuJ.NumWffs = "(" + p_numWffs + ")*" + _N_H.ToString(); else l_singleGuJ.NumWffs = p_numWffs;

                l_JCollection.Add(l_singleGuJ);
            }
            //描述 上下多余的B筋
            if (_N_B > 0)
            {
                // The B branches split off with '/' become straight pieces over the H length.
                l_singleGuJ = GetSingGuJ(p_H, p_tagJ_GuJ);
                l_singleGuJ.Num = l_num * _N_B;
                if (_N_B > 1)
                    l_singleGuJ.NumWffs = "(" + p_numWffs + ")*" + _N_B.ToString(); else l_singleGuJ.NumWffs = p_numWffs;

                l_JCollection.Add(l_singleGuJ);
            }
            // Items come in this order: outer or side-by-side stirrups, the odd-B straight piece,
            // inner B, the odd-H straight piece, inner H, then the '/' extras.
            return l_JCollection;
        }
        #endregion

        #region 组件方法

        //描述 获取单根的B边扣除浮运变形总长度
        //参数 p_tagGuJ：箍筋属性控制标签
        //参数 p_way：方向
        //返回 扣除浮运变形总长度
        private PE.GJ.clsSingleJ GetSingGuJ(PE.GJ.clsTagJ p_tagGuJ, string p_way)
        {
            // Straight piece, shape code "001". Its length is GetLen_rectangleGuJ of the object's
            // B (p_way "B") or H (any other value) plus twice the tag diameter, so a helper length
            // of 540 with Dia 10 gives 560.
            int l_len1 = 0;

            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagGuJ);
            l_singGuJ.Name = "箍筋";
            l_singGuJ.Rate = p_tagGuJ.Rate;
            l_singGuJ.Dia = p_tagGuJ.Dia;
            if (p_way == "B")
                l_len1 = Project.clsPub.GetLen_rectangleGuJ(B, BHC, p_tagGuJ) + (int)(p_tagGuJ.Dia * 2);
            else
                l_len1 = Project.clsPub.GetLen_rectangleGuJ(H, BHC, p_tagGuJ) + (int)(p_tagGuJ.Dia * 2);
            // Shape code "001" carries the single length.
            l_singGuJ.Code = Project.clsPub.GetJCode("001", l_len1);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取单根的拉筋
        //参数 p_B：宽
        //参数 p_tagGuJ：箍筋属性控制标签
        //返回 扣除浮运变形总长度
        private PE.GJ.clsSingleJ GetSingLaJ(int p_B, PE.GJ.clsTagJ p_tagGuJ, PE.GJ.clsTagJ p_tagLaJ)
        {
            // Tie piece. Rate, Dia and the GetLen_rectangleGuJ length come from p_tagLaJ, while
            // the two extra diameters come from p_tagGuJ; a helper length of 540 with p_tagGuJ Dia
            // 8 gives 556.
            int l_len1 = 0;
            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagLaJ);
            l_singGuJ.Name = "拉筋";
            l_singGuJ.Rate = p_tagLaJ.Rate;
            l_singGuJ.Dia = p_tagLaJ.Dia;
            l_len1 = Project.clsPub.GetLen_rectangleGuJ(p_B, BHC, p_tagLaJ) + (int)(p_tagGuJ.Dia * 2);
            l_singGuJ.Code = Project.clsPub.GetJCode("001", l_len1);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取单根的B边扣除浮运变形总长度
        //参数 p_B：宽
        //参数 p_tagGuJ：箍筋属性控制标签
        //返回 扣除浮运变形总长度
        private PE.GJ.clsSingleJ GetSingGuJ(int p_B, PE.GJ.clsTagJ p_tagGuJ)
        {
            // Same straight "001" piece as the p_way overload, but over a given size, so callers
            // can pass B, H or a size from a kind.
            int l_len1 = 0;

            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagGuJ);
            l_singGuJ.Name = "箍筋";
            l_singGuJ.Rate = p_tagGuJ.Rate;
            l_singGuJ.Dia = p_tagGuJ.Dia;
            // The int cast on 2 × Dia truncates: Dia 6.5 adds 13 and Dia 6.25 adds 12.
            l_len1 = Project.clsPub.GetLen_rectangleGuJ(p_B, BHC, p_tagGuJ) + (int)(p_tagGuJ.Dia * 2);
            l_singGuJ.Code = Project.clsPub.GetJCode("001", l_len1);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取整个截面的外围箍筋
        //参数 p_tagGuJ：箍筋属性控制标签
        public PE.GJ.clsSingleJ GetSingGuJ(PE.GJ.clsTagJ p_tagGuJ)
        {
            // Outer closed stirrup over the object's B and H: shape code "300" with the two
            // GetLen_rectangleGuJ lengths, B first. Most named layouts use it as their first item.
            int l_len1 = 0;
            int l_len2 = 0;
            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagGuJ);
            l_singGuJ.Name = "箍筋";
            l_singGuJ.Rate = p_tagGuJ.Rate;
            l_singGuJ.Dia = p_tagGuJ.Dia;
            l_len1 = Project.clsPub.GetLen_rectangleGuJ(B, BHC, p_tagGuJ);
            l_len2 = Project.clsPub.GetLen_rectangleGuJ(H, BHC, p_tagGuJ);
            l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取单根的B边扣除浮运变形总长度,用于非封闭的箍筋计算
        //参数 p_B：宽
        //参数 p_H：深
        //参数 p_tagGuJ：箍筋属性控制标签
        //返回 扣除浮运变形总长度
        public PE.GJ.clsSingleJ GetSingGuJ(int p_B, int p_H, PE.GJ.clsTagJ p_tagGuJ)
        {
            // Same outer stirrup over given sizes, as the explicit-size overload passes p_B and
            // p_H.
            int l_len1 = 0;
            int l_len2 = 0;
            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagGuJ);
            l_singGuJ.Name = "箍筋";
            l_singGuJ.Rate = p_tagGuJ.Rate;
            l_singGuJ.Dia = p_tagGuJ.Dia;
            l_len1 = Project.clsPub.GetLen_rectangleGuJ(p_B, BHC, p_tagGuJ);
            l_len2 = Project.clsPub.GetLen_rectangleGuJ(p_H, BHC, p_tagGuJ);
            l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取单根的B边扣除浮运变形总长度,用于非封闭的箍筋计算
        //参数 p_tagGuJ：箍筋属性控制标签
        //参数 p_includeNum：包含的总数量
        //返回 扣除浮运变形总长度
        private PE.GJ.clsSingleJ GetSingGuJ(PE.GJ.clsTagJ p_tagGuJ, int p_includeNum, string p_way)
        {
            // Inner closed stirrup. For "B" the first length spans p_includeNum bars of J_B and
            // the second is the full H length. Any other p_way puts the full B length first and
            // spans J_H bars with the second.
            int l_len1 = 0;
            int l_len2 = 0;
            PE.GJ.clsTagJ l_tagJ;

            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagGuJ);
            l_singGuJ.Name = "箍筋";
            l_singGuJ.Rate = p_tagGuJ.Rate;
            l_singGuJ.Dia = p_tagGuJ.Dia;
            if (p_way == "B")
            {
                l_tagJ = new PE.Format.clsTag(J_B).TagJ;
                l_len1 = GetOneSideGuJinLen(p_tagGuJ, p_includeNum, p_way);
                l_len2 = Project.clsPub.GetLen_rectangleGuJ(H, BHC, p_tagGuJ);
            }
            else
            {
                l_tagJ = new PE.Format.clsTag(J_H).TagJ;
                l_len1 = Project.clsPub.GetLen_rectangleGuJ(B, BHC, p_tagGuJ);
                l_len2 = GetOneSideGuJinLen(p_tagGuJ, p_includeNum, p_way);
            }
            // Lengths always go in B, H order to shape code "300", whichever side spans bars.
            l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取单根的箍筋
        //参数 p_B：宽
        //参数 p_H：深
        //参数 p_ZJNum：中间边筋数量
        //参数 p_IncludeNum：边筋间距为p_IncludeNum+1个
        //参数 p_ZJDia：所有纵向边筋的总直径,除B或H方向
        //参数 p_tagGuJ：箍筋属性控制标签
        //返回 扣除浮运变形总长度
        private PE.GJ.clsSingleJ GetSingGuJ(int p_B, int p_H, int p_ZJNum, int p_IncludeNum, double p_ZJDia, PE.GJ.clsTagJ p_tagGuJ, string p_way)
        {
            // Same inner stirrup, but the sizes, bar count and main diameter are passed in instead
            // of read from J_B or J_H.
            int l_len1 = 0;
            int l_len2 = 0;
            PE.GJ.clsSingleJ l_singGuJ = new PE.GJ.clsSingleJ(p_tagGuJ);
            l_singGuJ.Name = "箍筋";
            l_singGuJ.Rate = p_tagGuJ.Rate;
            l_singGuJ.Dia = p_tagGuJ.Dia;
            if (p_way == "B")
            {
                l_len1 = GetOneSideGuJinLen(p_B, p_ZJNum, p_IncludeNum, p_ZJDia, p_tagGuJ);
                l_len2 = Project.clsPub.GetLen_rectangleGuJ(p_H, BHC, p_tagGuJ);
            }
            else
            {
                l_len1 = Project.clsPub.GetLen_rectangleGuJ(p_B, BHC, p_tagGuJ);
                l_len2 = GetOneSideGuJinLen(p_H, p_ZJNum, p_IncludeNum, p_ZJDia, p_tagGuJ);
            }
            l_singGuJ.Code = Project.clsPub.GetJCode("300", l_len1, l_len2);
            l_singGuJ.Class = Para_JClass + "G";
            return l_singGuJ;
        }

        //描述 获取单边筋到钢筋保护层长度
        private int GetOneSideGuJinLen(PE.GJ.clsTagJ p_tagGuJ, int p_includeNum, string p_way)
        {
            // The extra-diameter multiplier comes from the active work's "Num_AddDia" setting and
            // is read on every call.
            int p_AddDia = Project.clsPub.ToInt(Project.clsPub.ActiveWork.GetWorkParaValue("Num_AddDia"));

            int l_len = 0;
            PE.GJ.clsTagJ l_tag;
            if (p_way == "B")
            {
                // The bar total sums every J_B entry; the diameter is the first entry's.
                int l_Num = 0;
                PE.Format.clsTag l_tagClsTag = new PE.Format.clsTag(J_B);
                l_tag = l_tagClsTag.TagJ;
                for (int i = 0; i < l_tagClsTag.TagJList.Count; i++)
                {
                    l_Num += ((PE.GJ.clsJ)l_tagClsTag.TagJList[i]).Num;
                }
                // Clear width minus one bar diameter is split into l_Num + 1 spaces, and the span
                // covers p_includeNum − 1 of them plus one bar diameter and Num_AddDia stirrup
                // diameters. With B 600, BHC 30, bar Dia 20 and 4 bars, 520 / 5 = 104 and spanning
                // 3 bars gives 208 + 20. Num_AddDia 2 with stirrup Dia 10 adds 20, for 248. Zero
                // bars divides by 1.
                l_len = (int)(((B - 2 * BHC - l_tag.Dia) / (l_Num + 1)) * (p_includeNum - 1) + l_tag.Dia + p_AddDia * p_tagGuJ.Dia);
            }
            else
            {
                int l_Num = 0;
                PE.Format.clsTag l_tagClsTag = new PE.Format.clsTag(J_H);
                l_tag = l_tagClsTag.TagJ;
                for (int i = 0; i < l_tagClsTag.TagJList.Count; i++)
                {
                    l_Num += ((PE.GJ.clsJ)l_tagClsTag.TagJList[i]).Num;
                }
                l_tag = new PE.Format.clsTag(J_H).TagJ;
                // Same formula over the H size with the J_H bars.
                l_len = (int)(((H - 2 * BHC - l_tag.Dia) / (l_Num + 1)) * (p_includeNum - 1) + l_tag.Dia + p_AddDia * p_tagGuJ.Dia);
            }
            return l_len;
        }

        //描述 获取单边筋到钢筋保护层长度
        //参数 p_B：宽
        //参数 p_ZJNum：中间边筋数量
        //参数 p_includeNum：连接的数量
        //参数 p_ZJDia：一个直段内总钢筋的直径
        //参数 p_tagGuJ：箍筋属性控制标签
        //返回 扣除浮运变形总长度
        private int GetOneSideGuJinLen(int p_B, int p_ZJNum, int p_includeNum, double p_ZJDia, PE.GJ.clsTagJ p_tagGuJ)
        {
            int p_AddDia = Project.clsPub.ToInt(Project.clsPub.ActiveWork.GetWorkParaValue("Num_AddDia"));

            int l_len = 0;
            // Same formula with the values given. p_B 600, BHC 30, p_ZJDia 25, p_ZJNum 3 and span
            // 2 give (600 − 60 − 25) / 4 = 128.75, plus 25, plus Num_AddDia × Dia, truncated only
            // at the end.
            l_len = (int)(((p_B - 2 * BHC - p_ZJDia) / (p_ZJNum + 1)) * (p_includeNum - 1) + p_ZJDia + p_AddDia * p_tagGuJ.Dia);
            return l_len;
        }


        #endregion

        #region 与界面交互

        //描述 获取筋名与界面对应的Key
        public string GetJStrByKind(string p_JKind)
        {
            // Maps an on-screen bar label to the definition string that holds it. Both B labels
            // share J_B and both H labels share J_H, and an unknown label returns "".
            string l_Key = "";
            switch (p_JKind)
            {
                case "角筋": l_Key = J_J;
                    break;

                case "B边筋1":
                case "B边筋2": l_Key = J_B;
                    break;
                case "H边筋1":
                case "H边筋2": l_Key = J_H;
                    break;
                case "纵筋": l_Key = J_D;
                    break;
            }
            return l_Key;
        }

        /// <summary>
        /// Checks J_J, J_B, J_H and J_D in that order and returns the definition string whose first
        /// entry has the largest diameter. The test is strict, so ties keep the earlier string, and
        /// if no diameter exceeds 0 the result is "".
        /// </summary>
        public string GetJ_MaxDia()
        {
            double maxdia = 0;
            string strkey = "";
            PE.Format.clsTag l_tag_J = new PE.Format.clsTag(J_J);
            if (l_tag_J.TagJ.Dia > maxdia)
            {
                maxdia = l_tag_J.TagJ.Dia;
                strkey = J_J;
            }
            l_tag_J = new PE.Format.clsTag(J_B);
            if (l_tag_J.TagJ.Dia > maxdia)
            {
                maxdia = l_tag_J.TagJ.Dia;
                strkey = J_B;
            }
            l_tag_J = new PE.Format.clsTag(J_H);
            if (l_tag_J.TagJ.Dia > maxdia)
            {
                maxdia = l_tag_J.TagJ.Dia;
                strkey = J_H;
            }
            l_tag_J = new PE.Format.clsTag(J_D);
            if (l_tag_J.TagJ.Dia > maxdia)
            {
                maxdia = l_tag_J.TagJ.Dia;
                strkey = J_D;
            }
            return strkey;
        }

        /// <summary>
        /// Mirror of GetJ_MaxDia, starting from 100: the smallest first-entry diameter wins and
        /// ties keep the earlier string. A diameter of 100 or more is never chosen, so four such
        /// values give "".
        /// </summary>
        public string GetJ_MinDia()
        {
            double mindia = 100;
            string strkey = "";
            PE.Format.clsTag l_tag_J = new PE.Format.clsTag(J_J);
            if (l_tag_J.TagJ.Dia < mindia)
            {
                mindia = l_tag_J.TagJ.Dia;
                strkey = J_J;
            }

            l_tag_J = new PE.Format.clsTag(J_B);
            if (l_tag_J.TagJ.Dia < mindia) 
            {
                mindia = l_tag_J.TagJ.Dia;
                strkey = J_B;
            }
            l_tag_J = new PE.Format.clsTag(J_H);
            if (l_tag_J.TagJ.Dia < mindia) 
            {
                mindia = l_tag_J.TagJ.Dia;
                strkey = J_H;
            }
            l_tag_J = new PE.Format.clsTag(J_D);
            if (l_tag_J.TagJ.Dia < mindia) 
            {
                mindia = l_tag_J.TagJ.Dia;
                strkey = J_D;
            }
            return strkey;
        }
        /// <summary>
        /// A positive D selects the round formulas; D of 0 or less uses B and H.
        /// </summary>
        public string GetWffs_V(string p_caleKind)
        {
            if (D > 0)
                return GetWffs_V_Circle(p_caleKind);
            else
                return GetWffs_V_Rect(p_caleKind);
        }
        /// <summary>
        /// Same choice by D as for volume.
        /// </summary>
        public string GetWffs_M(string p_caleKind)
        {
            if (D > 0)
            {
                return GetWffs_M_Circle(p_caleKind);
            }
            else
            {
                return GetWffs_M_Rect(p_caleKind);
            }
        }
        /// <summary>
        /// Same choice by D; both arguments are passed on unchanged.
        /// </summary>
        public string GetWffs_M_Superhigh(string p_caleKind,string p_caleKind_MB)
        {
            if (D > 0)
            {
                return GetWffs_M_Superhigh_Circle(p_caleKind,p_caleKind_MB);
            }
            else
            {
                return GetWffs_M_Superhigh_Rect(p_caleKind, p_caleKind_MB);
            }
        }

        //描述 获取矩形构件的混泥土体积计算式
        public string GetWffs_V_Rect(string p_caleKind)
        {
            // An object with State_CancelCalcWorkNum 1 returns "", so it adds no quantity.
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            //描述 转化为米
            double _Wide = B / 1000.0;
            double _Long = H / 1000.0;
            double _Hight = 0;
            // "净高" subtracts Hl, "层高(不含±0以下)" subtracts H_Blow, and any other value uses Hc. B
            // 600, H 500, Hc 3000 and Hl 600 with "净高" give "0.6*0.5*2.4".
            if (p_caleKind == "净高")
                _Hight = (Hc - Hl) / 1000.0;
            else if (p_caleKind == "层高(不含±0以下)")
            {
                _Hight = (Hc - H_Blow) / 1000.0;
            }
            else
                _Hight = Hc / 1000.0;

            // The formula is text for a later evaluator, built from each double's default string
            // form.
            _GJ = _Wide + "*" + _Long + "*" + _Hight;

            //描述 根据混泥土标号计算
            if (T_Concrete != "")
            {
                // A T_Concrete that starts with an operator is appended as is, so "*0.98" gives
                // "0.6*0.5*2.4*0.98". Anything else is joined with "+", so "0.05" gives
                // "0.6*0.5*2.4+0.05".
                if (Project.clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                    _GJ += T_Concrete;
                else
                    _GJ = _GJ + "+" + T_Concrete;
            }
            return _GJ;
        }

        //描述 获取圆形构件的混泥土体积计算式
        public string GetWffs_V_Circle(string p_caleKind)
        {
            // Same cancel rule as the rectangle.
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            //描述 转化为米
            double _Diameter = D / 2.0 / 1000.0;//半径
            double _Hight = 0;
            // Same height rule. D 800 and Hc 3000 with any other kind give "3.14*0.4*0.4*3", using
            // 3.14 for the circle.
            if (p_caleKind == "净高")
                _Hight = (Hc - Hl) / 1000.0;
            else if (p_caleKind == "层高(不含±0以下)")
                _Hight = (Hc - H_Blow) / 1000.0;
            else
                _Hight = Hc / 1000.0;

            _GJ = "3.14*" + _Diameter + "*" + _Diameter + "*" + _Hight;

            //描述 根据混泥土标号计算
            if (T_Concrete != "")
            {
               // Same T_Concrete joining as the rectangle.
               if (Project.clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                    _GJ += T_Concrete;
               else
                _GJ = _GJ + "+" + T_Concrete;
            }
            return _GJ;
        }

        //描述 获取矩形构件的模板面积计算式
        public string GetWffs_M_Rect(string p_caleKind)
        {
            // Side area as perimeter times height, with the same cancel rule.
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            //描述 转化为米
            double _Wide = B / 1000.0;
            double _Long = H / 1000.0;
            double _Hight = 0;
            double _CrossLen = 0;//穿筒宽度
            // T_CrossLen is evaluated as an expression and divided by 1000. A positive result is
            // subtracted from the perimeter and a negative one added as its magnitude: 200 gives
            // "(2*(0.6+0.5)-0.2)".
            if (T_CrossLen != "")
            {
                _CrossLen = Project.clsPub.ToDouble(Project.clsPub.CalExpression(T_CrossLen)) / 1000.0;
            }


            // Perimeter text before any T_CrossLen change, e.g. "2*(0.6+0.5)".
            _GJ = "2*(" + _Wide + "+" + _Long + ")";

            if (_CrossLen > 0)
            {
                _GJ = "(2*(" + _Wide + "+" + _Long + ")-" + _CrossLen + ")";
            }
            else if (_CrossLen < 0)
            {
                // Negated so the text shows a positive number after "+": -200 gives
                // "(2*(0.6+0.5)+0.2)".
                _CrossLen = _CrossLen * -1;
                _GJ = "(2*(" + _Wide + "+" + _Long + ")+" + _CrossLen + ")";
            }

            // "至层顶" uses the full Hc; any other value subtracts Hl.
            if (p_caleKind == "至层顶")
            {
                _Hight = Hc / 1000.0;
            }
            else
            {
                _Hight = (Hc - Hl) / 1000.0;
            }
            // Height goes last, e.g. "2*(0.6+0.5)*2.4".
            _GJ = _GJ + "*" + _Hight;

            //描述 根据模板生产系数计算：如：0.86*(1.23-0.08)
            if (T_Template != "")
            {
                // Only the first space-separated token of T_Template is used; the superhigh
                // variant reads the second. A token that starts with an operator, such as "*0.86",
                // is appended directly, and anything else is joined with "+".
                string[] swp = T_Template.Split(' ');
                //描述 运算符
                if (Project.clsCaleWorkNum.IsOperator(swp[0].Substring(0, 1)))
                    _GJ += swp[0];
                else
                    _GJ = _GJ + "+" + swp[0];
            }
            return _GJ;
        }

        //描述 获取矩形构件的模板面积计算式
        public string GetWffs_M_Superhigh_Rect(string p_caleKind, string p_caleKind_MB)
        {
            // Same cancel rule. p_caleKind is read as a number, the height in metres below which
            // nothing counts, and p_caleKind_MB picks the height rule.
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            string _GJ_Side = "";
            //描述 转化为米
            double _Wide = B / 1000.0;
            double _Long = H / 1000.0;
            double _Caledia = Project.clsPub.ToDouble(p_caleKind);//扣板高度
            double _Hight = 0;
            double _CrossLen = 0;//穿筒宽度
            if (T_CrossLen != "")
            {
                _CrossLen = Project.clsPub.ToDouble(Project.clsPub.CalExpression(T_CrossLen)) / 1000.0;
            }


            // Perimeter text with the same T_CrossLen change as GetWffs_M_Rect.
            _GJ_Side = "2*(" + _Wide + "+" + _Long + ")";

            if (_CrossLen > 0)
            {
                _GJ_Side = "(2*(" + _Wide + "+" + _Long + ")-" + _CrossLen + ")";
            }
            else if (_CrossLen < 0)
            {
                _CrossLen = _CrossLen * -1;
                _GJ_Side = "(2*(" + _Wide + "+" + _Long + ")+" + _CrossLen + ")";
            }
            if (p_caleKind_MB == "至层顶")
            {
                _Hight = Hc / 1000.0;
            }
            else
            {
                _Hight = (Hc - Hl) / 1000.0;
            }
            // Only the height above _Caledia counts, cut into 3-metre bands by JW, and band i is
            // multiplied by i. With height 8.5, _Caledia 3.5 and JW giving 2 for 5 / 3, the result
            // is "S*3+S*2*2", where S is the perimeter text.
            if (_Hight > _Caledia)
            {
                // If JW returns 0 or less the loop adds nothing, and only the template part below
                // can appear.
                int n = Project.clsPub.JW((_Hight - _Caledia) / 3);
                for (int i = 1; i <= n; i++)
                {
                    string _GJ_1 = "";
                    if (i < n)
                    {
                        // A full 3-metre band.
                        _GJ_1 = _GJ_Side + "*" + 3;
                    }
                    else if (i == n)
                    {
                        // The last band takes the height left after i − 1 full bands and _Caledia:
                        // 8.5 − 3 − 3.5 = 2 in the example.
                        double _Length_1 = _Hight - (i - 1) * 3 - _Caledia;
                        _GJ_1 = _GJ_Side + "*" + _Length_1;
                    }
                    if (i > 1)
                    {
                        // Band weight, e.g. the second band gets "*2".
                        _GJ_1 = _GJ_1 + "*" + i;
                    }
                    // Terms are joined with "+", the first one starting the string.
                    if (_GJ == "")
                        _GJ = _GJ_1;
                    else
                        _GJ = _GJ + "+" + _GJ_1;
                }
            }

            // Uses the second space-separated token of T_Template, and adds nothing when there are
            // fewer than two tokens. When no band was written, a token without a leading operator
            // still gets a leading "+".
            if (T_Template != "")
            {
                string[] swp = T_Template.Split(' ');
                string StaffNum = "";
                if (swp.Length > 1)
                    StaffNum = swp[1];
                //描述 运算符
                if (StaffNum != "")
                {
                    if (Project.clsCaleWorkNum.IsOperator(StaffNum.Substring(0, 1)))
                        _GJ += StaffNum;
                    else
                        _GJ = _GJ + "+" + StaffNum;

                }
            }
            return _GJ;
        }
        //描述 获取圆形构件的模板面积计算式
        public string GetWffs_M_Circle(string p_caleKind)
        {
            // Round side area: 3.14 times D in metres times height, with the same cancel rule.
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            //描述 转化为米
            double _Diameter = D / 1000.0;
            double _Hight = 0;
            double _CrossLen = 0;//穿筒宽度
            if (T_CrossLen != "")
            {
                _CrossLen = Project.clsPub.ToDouble(Project.clsPub.CalExpression(T_CrossLen)) / 1000.0;
            }


            _GJ = "3.14*" + _Diameter;

            // T_CrossLen changes the circumference the same way it changes the rectangle's
            // perimeter.
            if (_CrossLen > 0)
            {
                _GJ = "(3.14*" + _Diameter + "-" + _CrossLen + ")";
            }
            else if (_CrossLen < 0)
            {
                _CrossLen = _CrossLen * -1;
                _GJ = "(3.14*" + _Diameter + "+" + _CrossLen + ")";
            }
            // Heights differ from the rectangle. "至梁底" subtracts Hl, and any other value subtracts
            // BH.
            if (p_caleKind == "至梁底")
                _Hight = (Hc - Hl) / 1000.0;
            else
                _Hight = (Hc - BH) / 1000.0;

            _GJ = _GJ + "*" + _Hight;

            //描述 根据模板生产系数计算
            if (T_Template != "")
            {
                // First token of T_Template, joined as in GetWffs_M_Rect.
                string[] swp = T_Template.Split(' ');
                if (Project.clsCaleWorkNum.IsOperator(swp[0].Substring(0, 1)))
                    _GJ += swp[0];
                else
                    _GJ = _GJ + "+" + swp[0];
            }
            return _GJ;
        }

        //描述 获取圆形构件的模板面积计算式
        public string GetWffs_M_Superhigh_Circle(string p_caleKind, string p_caleKind_MB)
        {
            // Round counterpart of GetWffs_M_Superhigh_Rect: the same bands and template handling
            // over the circumference text.
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            string _GJ_Side = "";
            //描述 转化为米
            double _Diameter = D / 1000.0;
            double _Caledia = Project.clsPub.ToDouble(p_caleKind);//扣板高度
            double _Hight = 0;
            double _CrossLen = 0;//穿筒宽度
            if (T_CrossLen != "")
            {
                _CrossLen = Project.clsPub.ToDouble(Project.clsPub.CalExpression(T_CrossLen)) / 1000.0;
            }


            _GJ_Side = "3.14*" + _Diameter;

            if (_CrossLen > 0)
            {
                _GJ_Side = "(3.14*" + _Diameter + "-" + _CrossLen + ")";
            }
            else if (_CrossLen < 0)
            {
                _CrossLen = _CrossLen * -1;
                _GJ_Side = "(3.14*" + _Diameter + "+" + _CrossLen + ")";
            }
            if (p_caleKind_MB == "至层顶")
            {
                _Hight = Hc / 1000.0;
            }
            else
            {
                _Hight = (Hc - Hl) / 1000.0;
            }
            // Same banding: height 8.5 with _Caledia 3.5 leaves 5 metres in 3-metre bands, band i
            // weighted by i.
            if (_Hight > _Caledia)
            {
                int n = Project.clsPub.JW((_Hight - _Caledia) / 3);
                for (int i = 1; i <= n; i++)
                {
                    string _GJ_1 = "";
                    if (i < n)
                    {
                        _GJ_1 = _GJ_Side + "*" + 3;
                    }
                    else if (i == n)
                    {
                        double _Length_1 = _Hight - (i - 1) * 3 - _Caledia;
                        _GJ_1 = _GJ_Side + "*" + _Length_1;
                    }
                    if (i > 1)
                    {
                        _GJ_1 = _GJ_1 + "*" + i;
                    }
                    if (_GJ == "")
                        _GJ = _GJ_1;
                    else
                        _GJ = _GJ + "+" + _GJ_1;
                }
            }

            // Second template token, as in the rectangle variant.
            if (T_Template != "")
            {
                string[] swp = T_Template.Split(' ');
                string StaffNum = "";
                if (swp.Length > 1)
                    StaffNum = swp[1];
                //描述 运算符
                if (StaffNum != "")
                {
                    if (Project.clsCaleWorkNum.IsOperator(StaffNum.Substring(0, 1)))
                        _GJ += StaffNum;
                    else
                        _GJ = _GJ + "+" + StaffNum;

                }
            }
            return _GJ;
        }


        /// <summary>
        /// Builds named parameters B, H, Hc, H0 and D in metres, with H0 = (Hc − Hl) / 1000, after
        /// the cancel rule has had its chance to return "". GetWffsBySwapPara then fills them into
        /// the formula named by p_caleKind.
        /// </summary>
        public string GetWffs_Staging(string p_caleKind)
        {
            if (State_CancelCalcWorkNum == 1) return "";
            string _GJ = "";
            //描述 转化为米
            double _FW = B / 1000.0;
            double _FH = H / 1000.0;
            double _FHc = Hc / 1000.0;
            double _FH0 = (Hc - Hl) / 1000.0;
            double _FD = D / 1000.0;

            // An untyped ArrayList of clsBasePara. Each value is stored as the double's text, so B
            // 600 becomes "0.6".
            System.Collections.ArrayList cc = new System.Collections.ArrayList();
            PE.Para.clsBasePara jj = new PE.Para.clsBasePara();
            jj.Name = "B";
            jj.Value = "" + _FW;
            cc.Add(jj);
            jj = new PE.Para.clsBasePara();
            jj.Name = "H";
            jj.Value = "" + _FH;
            cc.Add(jj);
            jj = new PE.Para.clsBasePara();
            jj.Name = "Hc";
            jj.Value = "" + _FHc;
            cc.Add(jj);
            jj = new PE.Para.clsBasePara();
            jj.Name = "H0";
            jj.Value = "" + _FH0;
            cc.Add(jj);
            jj = new PE.Para.clsBasePara();
            jj.Name = "D";
            jj.Value = "" + _FD;
            cc.Add(jj);

            // The helper returns an object that is cast to string, so its result must be a string
            // or null.
            _GJ = (string)Project.clsPub.GetWffsBySwapPara(cc, p_caleKind);
            return _GJ;
        }
        #endregion


    }
}
