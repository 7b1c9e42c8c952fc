/*
 * Builds, for every room row of one part, a clsWorkNumPackage of material packages, each holding a
 * DE code and Wffs expression strings for one kind of work: QT, MH, MH_Out, MH_Z, TJ, DM, KL, TM,
 * TS and the JSJ variants. The constructor loads the part through clsParts, and GetWorkNumPackages
 * is the entry point. For each row it builds a clsRoom with GetRoomFromRow, applies deductions
 * from the extra walls in the row's Setup_OtherQ_Str, calls the AddMate_* methods in a fixed
 * order, and then adds the packages for those walls with AddOthreRoom. Most AddMate_* methods
 * resolve a ways index through clsWays and fall back to DE codes from method XML files
 * (GetMethodWithDE). GetWithDE_Normal keeps the plain DE entries on the package, and
 * AddMate_OtherWays turns the '#' and 'X' entries into extra derived packages. The clsRoom for a
 * row is mutable and shared by these steps, so values one step writes (T_MHLen1, Height_TJ,
 * Height_TJ_Inside) are seen by the steps after it.
 */
using System;
using System.IO;
using PE.WorkNum;
using PE.Work;
using PE.Parts;
using PE.Form;
using PE.Ico;
using Project;
using System.Windows.Forms;

namespace PE.CaleWorkNum
{
    /// <summary>
    /// Holds one part (m_parts) and turns its table rows into quantity packages; all row and part
    /// parameters are read through m_parts, so the instance is bound to one part for its lifetime.
    /// </summary>
    public class clsRooms
    {
        private string m_name;                     //空间的名字
        private int m_ID;                          //空间编号
        /// <summary>
        /// Passed to every new clsRoom and used by GetMethodWithDE, where a method XML file in its
        /// SavePath takes priority over the system folders.
        /// </summary>
        private clsWork m_work = null;             //空间所属的工程
        /// <summary>
        /// Source of every parameter: GetParaValue reads part-level values, GetOtherParaValue(row,
        /// key) reads a column of one room row, and Table.Rows.Count is the number of rooms
        /// processed.
        /// </summary>
        private PE.Parts.clsParts m_parts = null;           //对应的构件
        private string m_icoKind = null;           //对应的构件图的形式

        /// <summary>
        /// The initializer is always replaced in the constructor, so the value actually used by
        /// GetMethodWithDE is the part's WaysKind parameter; only "L06J002" and "L96J002" select a
        /// system method folder there.
        /// </summary>
        private string m_WaysKind = "L96J002";      //工程用地方案

        public clsRooms(string p_name, string p_icoKind, int p_ID, clsWork p_work)
        {
            this.m_name = p_name;
            this.m_ID = p_ID;
            this.m_work = p_work;
            this.m_icoKind = p_icoKind;

            // p_work must not be null here, because its SavePath is read to locate the part's
            // data; the part is identified by the ico kind, that path and the ID.
            this.m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);

            // Stored once so every DE fallback in this instance uses the same method set.
            m_WaysKind = m_parts.GetParaValue("WaysKind");
        }

        /// <summary>
        /// 获得构件的工程方案包
        /// </summary>
        public clsWorkNumPackages GetWorkNumPackages()
        {
            int L_Rabbet = clsPub.ToInt(m_parts.GetParaValue("L_Rabbet"));
            clsWorkNumPackages rtn = new clsWorkNumPackages();

            // Part-level multiplier applied to every row's count below.
            int CalcNum = clsPub.ToInt(m_parts.GetParaValue("Num"));

            // A missing, zero or negative part count is treated as 1 so rows are never multiplied
            // by zero.
            if (CalcNum <= 0)
            {
                CalcNum = 1;
            }

            // One clsWorkNumPackage is produced per table row, in row order.
            for (int row = 0; row < m_parts.Table.Rows.Count; row++)
            {
                clsWorkNumPackage wnp = new clsWorkNumPackage();

                string s_name = this.m_parts.GetOtherParaValue(row, "Name");
                int Num = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "Num"));

                wnp.PartsName = s_name;
                // Row count times part count, e.g. row Num 2 with part Num 3 gives 6; with part
                // Num empty or 0 it gives 2 because CalcNum was clamped to 1.
                wnp.PartsNum = Num * CalcNum;

                // The room is built before the extra-wall pass because that pass writes deductions
                // into it which the AddMate_* calls below read.
                clsRoom room = GetRoomFromRow(row);
                // When non-empty, this string describes extra walls attached to the room; it is
                // parsed twice, here for deductions and later in AddOthreRoom for their own
                // packages.
                string QStr = this.m_parts.GetOtherParaValue(row, "Setup_OtherQ_Str");
                if (QStr != "")
                {
                    // Running totals of extra-wall area to take off the room's KL and DM areas;
                    // they are summed over all extra walls before being stored.
                    double Area_QInDM = 0;
                    double Area_QInDM_KL = 0;

                    // The form object is used only to read values out of QStr and is disposed
                    // after the loop; indexes into it run from 1 to GetCount().
                    Form.frmSetup_QT_Other frm = new PE.Form.frmSetup_QT_Other(QStr);
                    int Count = frm.GetCount();
                    for (int num = 1; num <= Count; num++)
                    {
                        int DM_DelQ = clsPub.ToInt(frm.GetDMDelQ(num));
                        int Ways = clsPub.ToInt(frm.GetWays(num));

                        // Each extra wall is rebuilt as its own clsRoom so its area can be read
                        // through the same clsRoom methods as the main room.
                        clsRoom room_Other = GetOtherRoom(room, QStr, num);

                        // Only DM_DelQ equal to 1 with a positive ways index deducts from KL,
                        // scaled by the wall's Num; e.g. DM_DelQ 1 and Ways 2 deducts from both KL
                        // and DM, DM_DelQ 2 only from DM, DM_DelQ 0 or Ways 0 from neither.
                        if (DM_DelQ == 1 && Ways > 0)
                        {
                            Area_QInDM_KL += room_Other.GetArea_QInDM_KL(1) * room_Other.Num;
                        }
                        // Any positive DM_DelQ deducts from DM, so KL deductions are always a
                        // subset of the walls deducted here.
                        if (DM_DelQ > 0 && Ways > 0)
                        {
                            Area_QInDM += room_Other.GetArea_QInDM(1) * room_Other.Num;
                        }

                        // A positive DelDocMH reduces the main room's T_MHLen1 by QH times
                        // DelDocMH times the wall's Num, e.g. QH 200, DelDocMH 1, Num 2 takes 400
                        // off.
                        int DelDocMH = clsPub.ToInt(frm.GetDelDocMH(num));
                        if (DelDocMH > 0)
                        {
                            int T_Area = clsPub.ToInt(frm.GetQH(num)) * DelDocMH * room_Other.Num;

                            // This must happen before AddMate_MH and the other calls below, which
                            // read T_MHLen1 from the same room object.
                            room.T_MHLen1 = room.T_MHLen1 - T_Area;
                        }
                    }

                    // Rounded to 4 decimals before the positive test so tiny floating remainders
                    // do not produce a deduction string.
                    Area_QInDM_KL = Math.Round(Area_QInDM_KL, 4);
                    // The deduction properties are set only for positive totals; otherwise the
                    // room keeps whatever GetRoomFromRow left there.
                    if (Area_QInDM_KL > 0)
                    {
                        room.Area_Del_OtherQ_KL = Area_QInDM_KL.ToString();
                    }

                    if (Area_QInDM > 0)
                    {
                        room.Area_Del_OtherQ_DM = Area_QInDM.ToString();
                    }

                    frm.Dispose();
                }

                // Order matters: AddMate_TJ and AddMate_TJ_Inside overwrite the room's Height_TJ
                // and Height_TJ_Inside from the row's TJ_Height before later calls use the room,
                // and all packages are appended to wnp in this order.
                AddMate_QT(wnp, room, row);
                AddMate_MH(wnp, room, row);
                AddMate_MH_Out(wnp, room, row);
                AddMate_TJ(wnp, room, row);
                AddMate_TJ_Inside(wnp, room, row);                
                AddMate_DM(wnp, room, row);
                AddMate_KL(wnp, room, row);
                AddMate_TM(wnp, room, row);
                AddMate_TS(wnp, room, row);
                AddMate_JSJ(wnp, room, row);
                AddMate_JSJ_MH(wnp, room, row);
                AddMate_JSJ_MT(wnp, room, row);

                //处理新增的偏移间
                if (QStr != "")
                {
                    // Extra walls are handled after the main room so their packages follow the
                    // room's own packages inside the same clsWorkNumPackage.
                    AddOthreRoom(wnp, room, QStr, row);
                }

                // The package is added even when none of the AddMate_* calls found a positive ways
                // index, so every row yields one entry.
                rtn.Add(wnp);
            }

            return rtn;
        }

        /// <summary>
        /// Builds a clsRoom for the p_Index-th extra wall described in p_Str: part-level settings
        /// are copied, height and TJ data are inherited from p_Room unless the wall overrides them,
        /// and only wall 1 fields (SetQH1, WaysQ1, T_MHLen1, Q1_T) describe the wall itself.
        /// </summary>
        private clsRoom GetOtherRoom(clsRoom p_Room, string p_Str, int p_Index)
        {
            clsRoom rtn = new clsRoom(m_work);
            Form.frmSetup_QT_Other frm = new PE.Form.frmSetup_QT_Other(p_Str);
            
            // Same part-level values GetRoomFromRow sets, so extra walls are measured with the
            // same rabbet, JSJ coefficient and TJ door-width settings as their room.
            rtn.L_Rabbet = clsPub.ToInt(this.m_parts.GetParaValue("L_Rabbet"));
            rtn.Coe_JSJ = clsPub.ToDouble(this.m_parts.GetParaValue("Coe_JSJ"));
            rtn.InDK_TJ = this.m_parts.GetParaValue("L_TJInDK");

            // Heights start from the parent room; H_Q at the end may replace Hc and clear BH.
            rtn.Hc = p_Room.Hc;
            rtn.BH = p_Room.BH;

            string Height_C = frm.GetHeight_C(p_Index);
            // An empty entry means "same as the parent room"; any text is converted with ToInt.
            if (Height_C == "") rtn.Height_C = p_Room.Height_C; else rtn.Height_C = clsPub.ToInt(Height_C);

            string Height_TJ = frm.GetHeight_TJ(p_Index);
            // With no TJ height, both the outer and the inside TJ heights are taken from the
            // parent room; with one given, the inside height is set only when the text contains
            // '('.
            if (Height_TJ == "")
            {
                rtn.Height_TJ = p_Room.Height_TJ;
                rtn.Height_TJ_Inside = p_Room.Height_TJ_Inside;
            }
            else
            {
                rtn.Height_TJ = clsPub.ToInt(Height_TJ);
                if (clsPub.IsSplitByChar(Height_TJ, '('))
                {
                    rtn.Height_TJ_Inside = clsPub.ToInt(clsPub.GetSplitString(Height_TJ, '(', 1));
                }                
            }

            // TJ deduction flag of the wall, read from the wall entry and not inherited.
            rtn.Del_TJ = clsPub.ToInt(frm.GetDelTJ(p_Index));

            // The B2/B3/H2/H3 overrides are cleared so none of the parent room's settings leak
            // into the single-wall room.
            rtn.SetB2 = "";
            rtn.SetB3 = "";
            rtn.SetH2 = "";
            rtn.SetH3 = "";

            // Raw count of the wall; unlike the Num used in AddOthreRoom it is not clamped to at
            // least 1, so a missing count gives 0 in the deductions made by GetWorkNumPackages.
            rtn.Num = clsPub.ToInt(frm.GetNum(p_Index));
            // The wall length is an expression evaluated by CalExpression and stored as the room's
            // Y dimension.
            rtn.Y = clsPub.ToInt(clsPub.CalExpression(frm.GetL(p_Index)));

            rtn.SetQH1 = clsPub.ToInt(frm.GetQH(p_Index));
            rtn.HL = frm.GetHl(p_Index);
            rtn.WaysQ1 = clsPub.ToInt(frm.GetWays(p_Index));
            rtn.Left_M = frm.GetM(p_Index);
            rtn.Left_C = frm.GetC(p_Index);

            // The wall's MH_T value goes through CalExpression into T_MHLen1; AddOthreRoom later
            // splits the same text on '/' and overwrites T_MHLen1 per face.
            rtn.T_MHLen1 = clsPub.ToInt(clsPub.CalExpression(frm.GetMH_T(p_Index)));
            rtn.CrossZ = frm.GetCrossZ(p_Index);
            rtn.Q1_T = frm.GetQT_T(p_Index);

            // A GZ flag of exactly 1 sets the corner kind of the wall's left end (AngleKind1) or
            // right end (AngleKind4) to "1"; other values leave the defaults of a new clsRoom.
            if (clsPub.ToInt(frm.GetGZ_Left(p_Index)) == 1)
            {
                rtn.AngleKind1 = "1";
            }

            if (clsPub.ToInt(frm.GetGZ_Right(p_Index)) == 1)
            {
                rtn.AngleKind4 = "1";
            }

            // A positive H_Q replaces the height taken from the parent and sets Hl1 and BH to 0,
            // so the wall is measured over H_Q alone; AddOthreRoom then refills Hl1 from the part
            // when it is 0.
            int H_Q = clsPub.ToInt(frm.GetH_Q(p_Index));
            if (H_Q > 0)
            {
                rtn.Hc = H_Q;
                rtn.Hl1 = 0;
                rtn.BH = 0;
            }

            // The parser form is created and disposed per call, so GetOtherRoom can be called
            // repeatedly for the same string.
            frm.Dispose();

            return rtn;
        }


        /// <summary>
        /// Adds the packages of every extra wall in p_str: QT, JSJ and plastering JSJ, MH for one
        /// or both faces, TJ for one or both faces, and inside TJ boards. All of them use the
        /// wall's own clsRoom, and every Wffs is scaled by the wall count through
        /// GetWffs_WithSameNum.
        /// </summary>
        private void AddOthreRoom(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, string p_str, int p_row)
        {
            Form.frmSetup_QT_Other frm = new PE.Form.frmSetup_QT_Other(p_str);
            int Count = frm.GetCount();

            for (int num = 1; num <= Count; num++)
            {
                clsRoom room_Other = GetOtherRoom(p_Room, p_str, num);
                // Extra walls without their own Hl1, including those where H_Q cleared it, use the
                // part's Hl.
                if (room_Other.Hl1 == 0)
                {
                    room_Other.Hl1 = clsPub.ToInt(this.m_parts.GetParaValue("Hl"));
                }

                // Count used to scale every Wffs of this wall; a missing or non-positive value
                // counts as 1.
                int Num = clsPub.ToInt(frm.GetNum(num));
                if (Num <= 0)
                    Num = 1;

                int MHKind = clsPub.ToInt(frm.GetMHKind(num));

                int Ways;               

                //砌筑
                Ways = clsPub.ToInt(frm.GetWays(num));
                // QT uses the ways index given on the extra wall itself, not the room row's.
                if (Ways > 0)
                {
                    clsMatePackage mp = new clsMatePackage();                    

                    clsWays _ways = new clsWays(this.m_parts, "QT", Ways);
                    mp.Name = "砌筑 " + _ways.Name;
                    mp.Unit = "立方";
                    mp.Num = 1;
                    string _DE = _ways.DE;
                    // With no DE on the ways entry, the DE list is taken from the method file
                    // named after the ways; GetWithDE_Normal then keeps only the plain entries for
                    // the package itself.
                    if (_DE == "")
                        _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                    mp.DE = GetWithDE_Normal(_DE);

                    string Wffs = room_Other.GetWffs_QT(1);
                    // The package and its derived AddMate_OtherWays packages are added only when
                    // the wall yields a QT expression, so empty walls leave nothing behind.
                    if (Wffs != "")
                    {
                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);
                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "QT");
                    }
                }

                //脚手架
                Ways = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Ways_JSJ"));
                // The JSJ ways index comes from the room row's Ways_JSJ column, so extra walls get
                // JSJ packages exactly when the room itself does.
                if (Ways > 0)
                {
                    clsMatePackage mp = new clsMatePackage();

                    clsWays _ways = new clsWays(this.m_parts, "JSJ", Ways);
                    mp.Name = "脚手架 " + _ways.Name;
                    mp.Unit = "平方";
                    mp.Num = 1;
                    // JSJ packages use the ways DE as is, with no method-file fallback and no
                    // split into normal and other entries.
                    mp.DE = _ways.DE;

                    string Wffs = room_Other.GetWffs_JSJ(1);
                    if (Wffs != "")
                    {
                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);
                        p_WorkNumPackage.AddMatePackage(mp);
                    }

                    // A second package for plastering JSJ is built with the same ways index and is
                    // added separately, only if GetWffs_JSJ_MH yields an expression.
                    mp = new clsMatePackage();
                    _ways = new clsWays(this.m_parts, "JSJ", Ways);
                    mp.Name = "抹灰脚手架 " + _ways.Name;
                    mp.Unit = "平方";
                    mp.Num = 1;
                    mp.DE = _ways.DE;

                    Wffs = room_Other.GetWffs_JSJ_MH(1);
                    if (Wffs != "")
                    {
                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);
                        p_WorkNumPackage.AddMatePackage(mp);
                    }
                }

                //抹灰

                string MH_T = frm.GetMH_T(num);
                // MH_T holds "left/right" thickness expressions for the two faces of the wall;
                // with no '/', the right face gets 0.
                string[] _mh_t = MH_T.Split('/');
                int MH_T_Left = clsPub.ToInt(clsPub.CalExpression(_mh_t[0]));
                int MH_T_Right = 0;

                if (_mh_t.Length > 1)
                {
                    MH_T_Right = clsPub.ToInt(clsPub.CalExpression(_mh_t[1]));
                }

                // Ways_MH holds "left/right" ways indexes; with a single value both faces use the
                // same index, e.g. "2" gives 2 and 2, while "2/3" gives a second index of 3.
                string MHWays = frm.GetWays_MH(num);
                int WaysIndex = 0;
                int WaysIndex_1 = 0;
                string[] _C = MHWays.Split('/');
                WaysIndex = clsPub.ToInt(MHWays);
                WaysIndex_1 = WaysIndex;
                if (_C.Length > 1)
                {
                    WaysIndex_1 = clsPub.ToInt(_C[1]);
                }
                // Nothing is added for MH when both face indexes are 0 or missing.
                if (WaysIndex + WaysIndex_1 > 0)
                {
                    // With equal indexes, both faces go into one package and one Wffs that joins
                    // the two expressions with '+'.
                    if (WaysIndex == WaysIndex_1)
                    {
                        clsMatePackage mp = new clsMatePackage();

                        clsWays _ways = new clsWays(this.m_parts, "MH", WaysIndex);
                        mp.Name = "抹灰 " + _ways.Name;
                        mp.Unit = "平方";
                        mp.Num = 1;
                        string _DE = _ways.DE;
                        if (_DE == "")
                            _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                        mp.DE = GetWithDE_Normal(_DE);

                        // GetWffs_MH reads T_MHLen1 from room_Other, so it is set to the left
                        // value before the first call and to the right value before the second;
                        // the room is left with the right value afterwards.
                        room_Other.T_MHLen1 = MH_T_Left;
                        string Wffs = room_Other.GetWffs_MH(1);

                        room_Other.T_MHLen1 = MH_T_Right;
                        Wffs = GetWffs_Link(Wffs, room_Other.GetWffs_MH(1));

                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);
                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "MH");
                    }
                    else
                    {
                        // With different indexes, each face with a positive index gets its own
                        // package, labelled inner side (left value) or outer side (right value).
                        if (WaysIndex > 0)
                        {
                            clsMatePackage mp = new clsMatePackage();

                            clsWays _ways = new clsWays(this.m_parts, "MH", WaysIndex);
                            mp.Name = "抹灰 " + _ways.Name;
                            mp.Unit = "平方";
                            mp.Num = 1;
                            string _DE = _ways.DE;
                            if (_DE == "")
                                _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                            mp.DE = GetWithDE_Normal(_DE);

                            room_Other.T_MHLen1 = MH_T_Left;
                            string Wffs = room_Other.GetWffs_MH(1);

                            Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                            clsWffs _wf = new clsWffs(Wffs, "间隔墙(内侧)");
                            mp.AddWffs(_wf);

                            p_WorkNumPackage.AddMatePackage(mp);

                            AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "MH");

                            mp = new clsMatePackage();
                        }
                        // The outer face is handled independently, so "0/3" yields only the outer
                        // package and "2/0" only the inner one.
                        if (WaysIndex_1 > 0)
                        {
                            clsMatePackage mp = new clsMatePackage();

                            clsWays _ways = new clsWays(this.m_parts, "MH", WaysIndex_1);
                            mp.Name = "抹灰 " + _ways.Name;
                            mp.Unit = "平方";
                            mp.Num = 1;
                            string _DE = _ways.DE;
                            if (_DE == "")
                                _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                            mp.DE = GetWithDE_Normal(_DE);

                            room_Other.T_MHLen1 = MH_T_Right;
                            string Wffs = room_Other.GetWffs_MH(1);
                            Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                            clsWffs _wf = new clsWffs(Wffs, "间隔墙(外侧)");
                            mp.AddWffs(_wf);

                            p_WorkNumPackage.AddMatePackage(mp);

                            AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "MH");
                        }
                    }
                }

                //踢脚
                string Ways_TJ = frm.GetWays_TJ(num);
                int WaysIndex_TJ = 0;
                int WaysIndex_TJ_1 = 0;
                int WaysIndex_TJ_Inside = 0;
                int WaysIndex_TJ_Inside_1 = 0;

                // With no TJ ways on the extra wall, the room row's Ways_TJ is used, so the wall
                // follows the room's skirting.
                if (Ways_TJ == "")
                {
                    Ways_TJ = this.m_parts.GetOtherParaValue(p_row, "Ways_TJ");
                }
                // Same "left/right" split as Ways_MH, with an optional '(' part on each face
                // giving the ways index of the inside board.
                string[] _C1 = Ways_TJ.Split('/');
                WaysIndex_TJ = clsPub.ToInt(Ways_TJ);
                WaysIndex_TJ_1 = WaysIndex_TJ;
                if (_C1.Length > 1)
                {
                    WaysIndex_TJ_1 = clsPub.ToInt(_C1[1]);
                }
                // The inside indexes are set only when the text contains '('; the right inside
                // index is read from the second face only when there is a '/', otherwise it copies
                // the left one.
                if (clsPub.IsSplitByChar(Ways_TJ, '('))
                {
                    WaysIndex_TJ_Inside = clsPub.ToInt(clsPub.GetSplitString(Ways_TJ, '(', 1));
                    WaysIndex_TJ_Inside_1 = WaysIndex_TJ_Inside;
                    if (_C1.Length > 1)
                    {
                        WaysIndex_TJ_Inside_1 = clsPub.ToInt(clsPub.GetSplitString(_C1[1], '(', 1));
                    }                    
                }

                //踢脚操作
                if (WaysIndex_TJ + WaysIndex_TJ_1 > 0)
                {
                    // Equal face indexes give one package covering both faces; unequal ones give a
                    // separate package per face with a positive index.
                    if (WaysIndex_TJ == WaysIndex_TJ_1)
                    {
                        clsMatePackage mp = new clsMatePackage();

                        clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ);
                        mp.Name = "踢脚 " + _ways.Name;
                        mp.Unit = "米";
                        // The unit switches from metres to square metres, and the name to the
                        // board form, whenever the wall has a positive TJ height.
                        if (room_Other.Height_TJ > 0)
                        {
                            mp.Name = "踢脚板 " + _ways.Name;
                            mp.Unit = "平方";
                        }
                        mp.Num = 1;

                        string _DE = _ways.DE;
                        if (_DE == "")
                            _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                        mp.DE = GetWithDE_Normal(_DE);

                        // As with MH, T_MHLen1 is switched between the left and right values
                        // because GetWffs_TJ reads it.
                        room_Other.T_MHLen1 = MH_T_Left;
                        string Wffs = room_Other.GetWffs_TJ(1, 0);

                        room_Other.T_MHLen1 = MH_T_Right;
                        Wffs = GetWffs_Link(Wffs, room_Other.GetWffs_TJ(1, 0));

                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);

                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "TJ");

                        // When an inside board height exists, the inside board area of both faces
                        // is subtracted from the combined package as a separate Wffs entry.
                        if (room_Other.Height_TJ_Inside > 0)
                        {
                            room_Other.T_MHLen1 = MH_T_Left;
                            string T_Left = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);

                            room_Other.T_MHLen1 = MH_T_Right;
                            string T_Right = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);

                            Wffs = "";

                            string TimeStr = "";
                            // The count multiplier is written out by hand here, e.g. Num 2, left
                            // "3.6", right empty gives "-(3.6)*2"; with Num 1 no "*1" is appended.
                            if (Num > 1)
                                TimeStr = "*" + Num.ToString();

                            if (T_Left != "")
                                Wffs = "-(" + T_Left + ")" + TimeStr;
                            if (T_Right != "")
                                Wffs = Wffs + "-(" + T_Right + ")" + TimeStr;

                            if (Wffs != "")
                            {
                                _wf = new clsWffs(Wffs, "扣下方踢脚");
                                mp.AddWffs(_wf);
                            }

                        }
                    }
                    else
                    {
                        // The left-face package subtracts its own inside board part inline in the
                        // same Wffs before scaling by Num.
                        if (WaysIndex_TJ > 0)
                        {
                            clsMatePackage mp = new clsMatePackage();

                            clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ);
                            mp.Name = "踢脚 " + _ways.Name;
                            mp.Unit = "米";
                            if (room_Other.Height_TJ > 0)
                            {
                                mp.Name = "踢脚板 " + _ways.Name;
                                mp.Unit = "平方";
                            }
                            mp.Num = 1;
                            string _DE = _ways.DE;
                            if (_DE == "")
                                _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                            mp.DE = GetWithDE_Normal(_DE);

                            room_Other.T_MHLen1 = MH_T_Left;
                            string Wffs = room_Other.GetWffs_TJ(1, 0);

                            if (room_Other.Height_TJ_Inside > 0)
                            {
                                string _Wffs = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);
                                if (_Wffs != "")
                                {
                                    Wffs = Wffs + "-(" + _Wffs + ")";
                                }
                            }

                            Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                            clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                            mp.AddWffs(_wf);

                            p_WorkNumPackage.AddMatePackage(mp);

                            AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "TJ");
                        }

                        if (WaysIndex_TJ_1 > 0)
                        {
                            // For the right face the TJ height is re-read from the second '/' part
                            // of the wall's TJ height, so the faces can have different heights;
                            // the changed Height_TJ and Height_TJ_Inside stay on room_Other for
                            // the inside block below.
                            string Height_TJ = frm.GetHeight_TJ(num);
                            string[] _C_TJ = Height_TJ.Split('/');

                            if (_C_TJ.Length > 1)
                            {
                                room_Other.Height_TJ = clsPub.ToInt(_C_TJ[1]);
                                if (clsPub.IsSplitByChar(_C_TJ[1], '('))
                                {
                                    room_Other.Height_TJ_Inside = clsPub.ToInt(
                                        clsPub.GetSplitString(_C_TJ[1], '(', 1)
                                    );
                                }                               
                            }

                            clsMatePackage mp = new clsMatePackage();

                            clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ_1);
                            mp.Name = "踢脚 " + _ways.Name;
                            mp.Unit = "米";
                            if (room_Other.Height_TJ > 0)
                            {
                                mp.Name = "踢脚板 " + _ways.Name;
                                mp.Unit = "平方";
                            }
                            mp.Num = 1;
                            string _DE = _ways.DE;
                            if (_DE == "")
                                _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                            mp.DE = GetWithDE_Normal(_DE);

                            room_Other.T_MHLen1 = MH_T_Right;
                            string Wffs = room_Other.GetWffs_TJ(1, 0);

                            if (room_Other.Height_TJ_Inside > 0)
                            {
                                string _Wffs = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);
                                if (_Wffs != "")
                                {
                                    Wffs = Wffs + "-(" + _Wffs + ")";
                                }
                            }

                            Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                            clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                            mp.AddWffs(_wf);

                            p_WorkNumPackage.AddMatePackage(mp);

                            AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "TJ");
                        }
                    }


                }

                // Inside boards are counted as separate square-metre packages only when an inside
                // index is set and the wall has a positive inside height.
                if (WaysIndex_TJ_Inside + WaysIndex_TJ_Inside_1 > 0 && room_Other.Height_TJ_Inside > 0)
                {
                    // Equal inside indexes give one package holding two Wffs entries, one per
                    // face, each scaled by Num.
                    if (WaysIndex_TJ_Inside == WaysIndex_TJ_Inside_1)
                    {
                        clsMatePackage mp = new clsMatePackage();

                        clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ_Inside);
                        mp.Name = "踢脚板 " + _ways.Name;
                        mp.Unit = "平方";  
                        mp.Num = 1;

                        string _DE = _ways.DE;
                        if (_DE == "")
                            _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                        mp.DE = GetWithDE_Normal(_DE);

                        room_Other.T_MHLen1 = MH_T_Left;
                        // T_MHLen1 was set to the left value just above, so this entry measures
                        // the left face.
                        string Wffs = room_Other.GetWffs_TJ( 1, 0, room_Other.Height_TJ_Inside);

                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);

                        room_Other.T_MHLen1 = MH_T_Right;
                        Wffs = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);

                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);

                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "TJ");
                    }
                    else
                    {
                        // Unequal inside indexes give one package per face, built in the same way
                        // but with their own ways and DE.
                        clsMatePackage mp = new clsMatePackage();

                        clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ_Inside);
                        mp.Name = "踢脚板 " + _ways.Name;
                        mp.Unit = "平方";                        
                        mp.Num = 1;
                        string _DE = _ways.DE;
                        if (_DE == "")
                            _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                        mp.DE = GetWithDE_Normal(_DE);

                        room_Other.T_MHLen1 = MH_T_Left;
                        string Wffs = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);
                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        clsWffs _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);

                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "TJ");

                        mp = new clsMatePackage();

                        _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ_Inside_1);
                        mp.Name = "踢脚板 " + _ways.Name;
                        mp.Unit = "平方";                        
                        mp.Num = 1;
                        _DE = _ways.DE;
                        if (_DE == "")
                            _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                        mp.DE = GetWithDE_Normal(_DE);

                        room_Other.T_MHLen1 = MH_T_Right;
                        Wffs = room_Other.GetWffs_TJ(1, 0, room_Other.Height_TJ_Inside);
                        Wffs = clsCaleWorkNum.GetWffs_WithSameNum(Wffs, Num);
                        _wf = new clsWffs(Wffs, "间隔墙");
                        mp.AddWffs(_wf);

                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, room_Other, mp, _DE, "TJ");
                    }

                }

            }

            // Disposed only after all walls are done, because frm is queried inside the loop.
            frm.Dispose();
        }

        /// <summary>
        /// 砌筑
        /// </summary>
        private void AddMate_QT(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // The four wall ways indexes are joined as "a/b/c/d" so walls with the same index can
            // be grouped; since each WaysQ is an int this always splits into 4 parts.
            string Ways = p_Room.WaysQ1 + "/" + p_Room.WaysQ2 + "/" + p_Room.WaysQ3 + "/" + p_Room.WaysQ4;
            int WaysIndex = 0;

            string[] _C1 = Ways.Split('/');

            // Walls are numbered 1 to 4 in the order left, top, right, bottom, matching GetQSM.
            if (_C1.Length == 4)
            {
                for (int i = 0; i < _C1.Length; i++)
                {
                    WaysIndex = clsPub.ToInt(_C1[i]);
                    if (WaysIndex > 0)
                    {
                        clsMatePackage mp = new clsMatePackage();

                        clsWays _ways = new clsWays(this.m_parts, "QT", WaysIndex);
                        mp.Name = "砌筑 " + _ways.Name;
                        mp.Unit = "立方";
                        mp.Num = 1;
                        string _DE = _ways.DE;
                        if (_DE == "")
                            _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                        mp.DE = GetWithDE_Normal(_DE);

                        // Wall number passed to GetWffs_QT and used for the label; the loop index
                        // is 0-based.
                        int Q_Num = i + 1;
                        string Wffs = p_Room.GetWffs_QT(Q_Num);
                        if (Wffs != "")
                        {
                            clsWffs _wf = new clsWffs(Wffs, this.GetQSM(Q_Num));
                            mp.AddWffs(_wf);
                        }

                        // Later walls with the same ways index are merged into this package, e.g.
                        // "2/0/2/3" gives one package for ways 2 with walls 1 and 3 and one for
                        // ways 3 with wall 4.
                        for (int j = i + 1; j < _C1.Length; j++)
                        {
                            if (clsPub.ToInt(_C1[j]) == WaysIndex)
                            {
                                Q_Num = j + 1;
                                Wffs = p_Room.GetWffs_QT(Q_Num);
                                if (Wffs != "")
                                {
                                    clsWffs _wf = new clsWffs(Wffs, this.GetQSM(Q_Num));
                                    mp.AddWffs(_wf);
                                }
                                // Marking a merged wall as "0" makes the outer loop skip it, so no
                                // wall is counted twice.
                                _C1[j] = "0";
                            }
                        }

                        // The package is added even when every wall in the group had an empty
                        // expression.
                        p_WorkNumPackage.AddMatePackage(mp);

                        AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "QT");
                    }
                }

            }

        }

        /// <summary>
        /// 脚手架
        /// </summary>
        private void AddMate_JSJ(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // JSJ for the room uses the row's Ways_JSJ; nothing is added when it is 0 or missing.
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_JSJ");
            int WaysIndex = clsPub.ToInt(Ways);
            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "JSJ", WaysIndex);
                mp.Name = "脚手架 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                // The DE is used as given by the ways entry, with no method-file fallback.
                mp.DE = _ways.DE;

                // All four walls are joined with '+', skipping empty ones, and the result is added
                // even when it is empty.
                string Wffs = p_Room.GetWffs_JSJ(1);
                Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ(2));
                Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ(3));
                Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ(4));

                clsWffs _wf = new clsWffs(Wffs, "");
                mp.AddWffs(_wf);

                // T_Str holds further quantity entries for the row, added to the package by
                // AddWffsByWorkNumString under the kind given.
                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "JSJ", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);
            }
        }

        /// <summary>
        /// 脚手架(抹灰)
        /// </summary>
        private void AddMate_JSJ_MH(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // Plastering JSJ uses the JSJ ways index for its DE but the MH ways indexes to decide
            // which walls are included.
            int WaysIndex_1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Ways_JSJ"));

            string WaysIndex_2Str = this.m_parts.GetOtherParaValue(p_row, "Ways_MH");
            int WaysIndex_2 = clsPub.ToInt(WaysIndex_2Str);
            int WaysIndex_3 = WaysIndex_2;
            int WaysIndex_4 = WaysIndex_2;
            int WaysIndex_5 = WaysIndex_2;

            // Only a Ways_MH of exactly four '/' parts gives each wall its own index; any other
            // form applies the single ToInt value of the whole string to all four walls.
            string[] _C = WaysIndex_2Str.Split('/');
            if (_C.Length == 4)
            {
                WaysIndex_2 = clsPub.ToInt(_C[0]);
                WaysIndex_3 = clsPub.ToInt(_C[1]);
                WaysIndex_4 = clsPub.ToInt(_C[2]);
                WaysIndex_5 = clsPub.ToInt(_C[3]);
            }

            if (WaysIndex_1 > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "JSJ", WaysIndex_1);
                mp.Name = "抹灰脚手架 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                mp.DE = _ways.DE;

                string Wffs = "";

                // A wall is included only when its MH index is positive, e.g. "1/0/1/0" includes
                // the left and right walls only.
                if (WaysIndex_2 > 0)
                {
                    Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ_MH(1));
                }

                if (WaysIndex_3 > 0)
                {
                    Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ_MH(2));
                }

                if (WaysIndex_4 > 0)
                {
                    Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ_MH(3));
                }

                if (WaysIndex_5 > 0)
                {
                    Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_JSJ_MH(4));
                }

                // Like AddMate_JSJ, the package is added even if no wall contributed.
                clsWffs _wf = new clsWffs(Wffs, "");
                mp.AddWffs(_wf);

                p_WorkNumPackage.AddMatePackage(mp);
            }
        }

        /// <summary>
        /// 满堂脚手架
        /// </summary>
        private void AddMate_JSJ_MT(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // The part parameter CalcJSJ_MT set to "否" switches this calculation off; any other
            // value, including empty, leaves it on.
            if (m_parts.GetParaValue("CalcJSJ_MT") == "否")
            {
                return;
            }

            double Max_L = 3.6;       //施工平台满堂脚手架的高度限值
            double L_Add = 1.2;       //增加的施工平台的高度

            string DE_JSJ = m_parts.GetParaValue("DE_JSJ");
            string DE_Add = m_parts.GetParaValue("DE_Add");

            // Clear height in metres from the room height and BH, both in millimetres; a positive
            // Hc_JSJ (the value after '(' in the row's Hc) replaces Hc here, e.g. Hc 4500, BH 0
            // gives L 4.5.
            double L = (p_Room.Hc - p_Room.BH) / 1000d;
            if (p_Room.Hc_JSJ > 0)
            {
                L = (p_Room.Hc_JSJ - p_Room.BH) / 1000d;
            }

            // Above the 3.6 m limit the full floor area is charged; at or below it only 30
            // percent, e.g. L 3.0 gives "(area)*0.3".
            if (L > Max_L)
            {
                //基准平台
                clsMatePackage mp = new clsMatePackage();
                mp.Name = "满堂脚手架";
                mp.Unit = "平方";
                mp.Num = 1;
                // Both the base and the added-layer DE codes come from part parameters through
                // GetDECodeByString rather than from clsWays.
                mp.DE = clsCaleWorkNum.GetDECodeByString(DE_JSJ);

                string Wffs = p_Room.GetWffs_DM();
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                    p_WorkNumPackage.AddMatePackage(mp);
                }

                // Above 5.2 m an additional package for extra layers is added, e.g. L 6.0 passes
                // this test while L 4.5 gets only the base package.
                if (L - 5.2 > 0)
                {
                    //按计算增加施工平台计算
                    Wffs = p_Room.GetWffs_DM();
                    if (Wffs != "")
                    {
                        // The layer multiplier is computed by GetBS_Adding from the clear height,
                        // the 5.2 m base, the 1.2 m step and 0.6; only a multiplier above 1 is
                        // written into the expression.
                        int BS = clsCaleWorkNum.GetBS_Adding(L, 5.2, L_Add, 0.6);
                        if (BS > 1)
                        {
                            Wffs = "(" + Wffs + ")*" + BS.ToString();
                        }

                        mp = new clsMatePackage();
                        mp.Name = "满堂脚手架 增加层";
                        mp.Unit = "平方";
                        mp.Num = 1;
                        mp.DE = clsCaleWorkNum.GetDECodeByString(DE_Add);
                        clsWffs _wf = new clsWffs(Wffs, "");
                        mp.AddWffs(_wf);
                        p_WorkNumPackage.AddMatePackage(mp);
                    }
                }
            }
            else
            {
                clsMatePackage mp = new clsMatePackage();
                mp.Name = "满堂脚手架";
                mp.Unit = "平方";
                mp.Num = 1;
                mp.DE = clsCaleWorkNum.GetDECodeByString(DE_JSJ);

                string Wffs = p_Room.GetWffs_DM();
                if (Wffs != "")
                {
                    // The floor expression is wrapped in parentheses so the 0.3 factor applies to
                    // the whole sum.
                    Wffs = "(" + Wffs + ")*0.3";

                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                    p_WorkNumPackage.AddMatePackage(mp);
                }
            }
            
        }

        /// <summary>
        /// 抹灰
        /// </summary>
        private void AddMate_MH(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // Inner-wall MH uses the row's Ways_MH; the MH_Z step at the end runs whether or not
            // this index is positive.
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_MH");
            int WaysIndex = clsPub.ToInt(Ways);
            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "MH", WaysIndex);
                mp.Name = "墙内抹灰 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                // The package keeps only the plain DE entries; the full list including '#' and 'X'
                // entries is passed on to AddMate_OtherWays below.
                mp.DE = GetWithDE_Normal(_DE);

                // GetWffs_MH reads the room's T_MHLen values, including the reduction
                // GetWorkNumPackages made for extra walls.
                clsWffs _wf = new clsWffs(p_Room.GetWffs_MH(), "内墙");
                mp.AddWffs(_wf);

                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "MH", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);

                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "MH");
            }

            // MH for the room's middle columns is handled from its own Ways_Z column.
            AddMate_MH_Z(p_WorkNumPackage, p_Room, p_row);          
        }


        /// <summary>
        /// 中间柱抹灰
        /// </summary>
        private void AddMate_MH_Z(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_Z");
            int WaysIndex = clsPub.ToInt(Ways);
            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                // Middle-column MH resolves its index against the MH ways list, so Ways_Z indexes
                // the same table as Ways_MH.
                clsWays _ways = new clsWays(this.m_parts, "MH", WaysIndex);
                mp.Name = "中间柱抹灰 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                // Added only when the room yields a column expression, and no derived packages are
                // created for it.
                string Wffs = p_Room.GetWffs_MH_Z();
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "中间柱");
                    mp.AddWffs(_wf);

                    p_WorkNumPackage.AddMatePackage(mp);
                }                
            }
        }

        /// <summary>
        /// 外墙抹灰
        /// </summary>
        private void AddMate_MH_Out(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // Outer-wall MH has its own ways column and joins all four walls with '+'.
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_MH_Out");
            int WaysIndex = clsPub.ToInt(Ways);
            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "MH", WaysIndex);
                mp.Name = "墙外抹灰 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                string Wffs = p_Room.GetWffs_MH_Out(1);
                Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_MH_Out(2));
                Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_MH_Out(3));
                Wffs = GetWffs_Link(Wffs, p_Room.GetWffs_MH_Out(4));                

                // Unlike AddMate_JSJ, an empty outer expression adds no Wffs entry, though the
                // package itself is still added.
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                }

                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "MH_Out", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);

                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "QT");
            }
        }

        /// <summary>
        /// 获取墙面和通的方案
        /// </summary>
        private int GetWayIndex_MH(int p_Index, int p_row)
        {
            // Returns the p_Index-th '/' part of the row's Ways_MH as an int, or 0 when the list
            // is shorter, e.g. "2/3" gives 3 for index 1 and 0 for index 2.
            int rtn = 0;

            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_MH");
            string[] _ways = Ways.Split('/');
            if (p_Index < _ways.Length)
            {
                rtn = clsPub.ToInt(_ways[p_Index]);
            }

            return rtn;
        }

        /// <summary>
        /// Same lookup on Ways_TJ; index 0 is the main skirting of the room.
        /// </summary>
        private int GetWayIndex_TJ(int p_Index, int p_row)
        {
            int rtn = 0;

            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_TJ");
            string[] _ways = Ways.Split('/');
            if (p_Index < _ways.Length)
            {
                rtn = clsPub.ToInt(_ways[p_Index]);
            }

            return rtn;
        }

        /// <summary>
        /// Same lookup on Ways_TJ, but returns the '(' part of the chosen entry and 0 when that
        /// entry has no '(' or is out of range.
        /// </summary>
        private int GetWayIndex_TJ_Inside(int p_Index, int p_row)
        {
            int rtn = 0;

            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_TJ");
            string[] _ways = Ways.Split('/');
            string _Ways = Ways;
            if (p_Index < _ways.Length)
            {
                _Ways = _ways[p_Index];
                if (clsPub.IsSplitByChar(_Ways, '('))
                {
                    rtn = clsPub.ToInt(clsPub.GetSplitString(_Ways, '(', 1));
                }
            }

            return rtn;
        }

        /// <summary>
        /// 踢脚线
        /// </summary>
        private void AddMate_TJ(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            // The room's TJ heights are refreshed from the row's TJ_Height before measuring, and
            // stay on the room for the calls that follow.
            string Height_Str = this.m_parts.GetOtherParaValue(p_row, "TJ_Height");
            int WaysIndex_TJ = GetWayIndex_TJ(0, p_row);

            if (WaysIndex_TJ > 0)
            {
                p_Room.Height_TJ = clsPub.ToInt(Height_Str);
                if (clsPub.IsSplitByChar(Height_Str, '('))
                {
                    p_Room.Height_TJ_Inside = clsPub.ToInt(clsPub.GetSplitString(Height_Str, '(', 1));
                }

                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ);
                // A positive board height switches the package from metres to square metres, so
                // the same ways index is charged per area.
                if (p_Room.Height_TJ > 0)
                {
                    mp.Name = "踢脚板 " + _ways.Name;
                    mp.Unit = "平方";
                }
                else
                {
                    mp.Name = "踢脚线 " + _ways.Name;
                    mp.Unit = "米";
                }

                mp.Num = 1;
                // A DE on the ways entry is used as given; only the fallback from the method file
                // is filtered down to plain entries, and no derived packages are created for TJ.
                mp.DE = _ways.DE;

                if (_ways.DE == "")
                    mp.DE = GetMethodWithDE_Normal(_ways.Name, m_WaysKind);

                clsWffs _wf = new clsWffs(p_Room.GetWffs_TJ(p_Room.Height_TJ), "内踢脚");

                int WaysIndex_TJ_Inside = GetWayIndex_TJ_Inside(0, p_row);
                // The inside board area is subtracted inline only when an outer expression exists
                // and both the inside ways index and the inside height are positive;
                // AddMate_TJ_Inside then charges that area under its own ways.
                if (_wf.Wffs != "" && WaysIndex_TJ_Inside > 0 && p_Room.Height_TJ_Inside > 0)
                {
                    clsWffs _wf1 = new clsWffs(p_Room.GetWffs_TJ(p_Room.Height_TJ_Inside), "内踢脚");
                    _wf.Wffs = _wf.Wffs + "-(" + _wf1.Wffs + ")";
                }

                mp.AddWffs(_wf);

                // T_Str entries are added under the kind "TJ" after the Wffs from the room.
                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "TJ", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);
            }
        }

        /// <summary>
        /// Charges the inside board part of the skirting under the index found after '(' in
        /// Ways_TJ; it re-reads the heights exactly as AddMate_TJ does, so it also works when
        /// called on its own.
        /// </summary>
        private void AddMate_TJ_Inside(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            string Height_Str = this.m_parts.GetOtherParaValue(p_row, "TJ_Height");
            int WaysIndex_TJ = GetWayIndex_TJ_Inside(0, p_row);

            if (WaysIndex_TJ > 0)
            {
                p_Room.Height_TJ = clsPub.ToInt(Height_Str);
                if (clsPub.IsSplitByChar(Height_Str, '('))
                {
                    p_Room.Height_TJ_Inside = clsPub.ToInt(clsPub.GetSplitString(Height_Str, '(', 1));
                }

                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ);
                if (p_Room.Height_TJ_Inside > 0)
                {
                    mp.Name = "踢脚板 " + _ways.Name;
                    mp.Unit = "平方";
                }
                else
                {
                    mp.Name = "踢脚线 " + _ways.Name;
                    mp.Unit = "米";
                }

                mp.Num = 1;
                mp.DE = _ways.DE;

                if (_ways.DE == "")
                    mp.DE = GetMethodWithDE_Normal(_ways.Name, m_WaysKind);

                // Measured over the inside height only, matching the area AddMate_TJ subtracted.
                clsWffs _wf = new clsWffs(p_Room.GetWffs_TJ(p_Room.Height_TJ_Inside), "内踢脚");

                mp.AddWffs(_wf);

                p_WorkNumPackage.AddMatePackage(mp);
            }
        }

        /// <summary>
        /// 获取通的踢脚
        /// </summary>
        /// <param name="p_BeOutQ">0-无，1-左 2-上，3-右，4-下</param>
        private clsMatePackage GetMate_TJ(clsRoom p_Room, int p_row, int p_QIndex, int p_BeOutQ)
        {
            // Builds and returns a TJ package for one wall (p_QIndex) without adding it; p_BeOutQ
            // selects both the '/' part of Ways_TJ and the side passed to GetWffs_TJ.
            int WaysIndex_TJ = GetWayIndex_TJ(p_BeOutQ, p_row);

            clsMatePackage mp = new clsMatePackage();

            clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ);
            if (p_Room.Height_TJ > 0)
            {
                mp.Name = "踢脚板 " + _ways.Name;
                mp.Unit = "平方";
            }
            else
            {
                mp.Name = "踢脚线 " + _ways.Name;
                mp.Unit = "米";
            }

            mp.Num = 1;
            mp.DE = _ways.DE;

            if (_ways.DE == "")
                mp.DE = GetMethodWithDE_Normal(_ways.Name, m_WaysKind);

            string Wffs = "";
            Wffs = p_Room.GetWffs_TJ(p_QIndex, p_BeOutQ);
            if (Wffs != "")
            {
                // When the room has an inside board height, its part is subtracted inline, as in
                // AddMate_TJ.
                if (p_Room.Height_TJ_Inside > 0)
                {
                    string _Wffs = p_Room.GetWffs_TJ(p_QIndex, p_BeOutQ, p_Room.Height_TJ_Inside);
                    if (_Wffs != "")
                    {
                        Wffs = Wffs + "-(" + _Wffs + ")";
                    }
                }

                clsWffs _wf = new clsWffs(Wffs, "");
                mp.AddWffs(_wf);
            }

            // The package is returned even when no Wffs was added, so callers must check its
            // content.
            return mp;
        }

        /// <summary>
        /// Inside-board counterpart of GetMate_TJ, using the '(' index of the selected Ways_TJ part
        /// and measuring over the inside height only.
        /// </summary>
        private clsMatePackage GetMate_TJ_Inside(clsRoom p_Room, int p_row, int p_QIndex, int p_BeOutQ)
        {
            int WaysIndex_TJ = GetWayIndex_TJ_Inside(p_BeOutQ, p_row);

            clsMatePackage mp = new clsMatePackage();

            clsWays _ways = new clsWays(this.m_parts, "TJ", WaysIndex_TJ);
            if (p_Room.Height_TJ_Inside > 0)
            {
                mp.Name = "踢脚板 " + _ways.Name;
                mp.Unit = "平方";
            }
            else
            {
                mp.Name = "踢脚线 " + _ways.Name;
                mp.Unit = "米";
            }

            mp.Num = 1;
            mp.DE = _ways.DE;

            if (_ways.DE == "")
                mp.DE = GetMethodWithDE_Normal(_ways.Name, m_WaysKind);

            string Wffs = "";
            Wffs = p_Room.GetWffs_TJ(p_QIndex, p_BeOutQ, p_Room.Height_TJ_Inside);

            if (Wffs != "")
            {
                clsWffs _wf = new clsWffs(Wffs, "");
                mp.AddWffs(_wf);
            }

            return mp;
        }



        /// <summary>
        /// Floor packages: the main ways index covers the room floor, and a different cut index
        /// charges the room's Cut area under its own ways.
        /// </summary>
        private void AddMate_DM(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_DM");
            int WaysIndex = clsPub.ToInt(Ways);
            // The cut index decides both whether Cut is taken off the main package and whether it
            // gets its own package.
            int WaysIndex_1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Ways_Cut_DM"));

            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "DM", WaysIndex);
                mp.Name = "地面 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                string Wffs = p_Room.GetWffs_DM();
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                }

                // Cut is subtracted when the indexes differ, e.g. Ways_DM 2 with Ways_Cut_DM 5
                // charges floor minus Cut under ways 2 and Cut under ways 5; with Ways_Cut_DM 0
                // Cut is subtracted but charged nowhere; with equal indexes it stays in the main
                // package.
                string Cut = p_Room.GetWffs_Cut();
                if (Cut != "" && WaysIndex_1 != WaysIndex)
                {
                    clsWffs _wf = new clsWffs(Cut, "扣减内部开间");
                    mp.AddWffs(_wf);
                }

                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "DM", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "DM");
            }

            // This block runs even when the main index is 0, so a row can have only the cut-area
            // package.
            if (WaysIndex_1 > 0 && WaysIndex_1 != WaysIndex && p_Room.Cut != "")
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "DM", WaysIndex_1);
                mp.Name = "地面 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                // The second package uses the raw Cut column as its expression, while the
                // deduction above uses GetWffs_Cut().
                clsWffs _wf = new clsWffs(p_Room.Cut, "");
                mp.AddWffs(_wf);

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "DM");

            }
        }

        /// <summary>
        /// KL packages follow the same main and cut pattern as AddMate_DM, measured with
        /// GetWffs_KL.
        /// </summary>
        private void AddMate_KL(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_KL");
            int WaysIndex = clsPub.ToInt(Ways);
            int WaysIndex_1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Ways_Cut_KL"));

            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "KL", WaysIndex);
                mp.Name = "地面块料 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                // The KL expression already reflects any Area_Del_OtherQ_KL set by
                // GetWorkNumPackages, if GetWffs_KL reads it.
                string Wffs = p_Room.GetWffs_KL();
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                }

                string Cut = p_Room.GetWffs_Cut();
                if (Cut != "" && WaysIndex_1 != WaysIndex)
                {
                    clsWffs _wf = new clsWffs(Cut, "扣减内部开间");
                    mp.AddWffs(_wf);
                }

                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "KL", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "KL");
            }

            if (WaysIndex_1 > 0 && WaysIndex_1 != WaysIndex && p_Room.Cut != "")
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "KL", WaysIndex_1);
                mp.Name = "地面块料 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                clsWffs _wf = new clsWffs(p_Room.Cut, "");
                mp.AddWffs(_wf);

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "DM");                
            }
        }

        /// <summary>
        /// TM packages follow the same main and cut pattern as AddMate_DM, measured with
        /// GetWffs_TM.
        /// </summary>
        private void AddMate_TM(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_TM");
            int WaysIndex = clsPub.ToInt(Ways);
            int WaysIndex_1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Ways_Cut_TM"));

            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "TM", WaysIndex);
                mp.Name = "天棚抹灰 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                string Wffs = p_Room.GetWffs_TM();
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                }

                string Cut = p_Room.GetWffs_Cut();
                if (Cut != "" && WaysIndex_1 != WaysIndex)
                {
                    clsWffs _wf = new clsWffs(Cut, "扣减内部开间");
                    mp.AddWffs(_wf);
                }

                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "TM", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "TM");
            }

            if (WaysIndex_1 > 0 && WaysIndex_1 != WaysIndex && p_Room.Cut != "")
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "TM", WaysIndex_1);
                mp.Name = "天棚抹灰 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                clsWffs _wf = new clsWffs(p_Room.Cut, "");
                mp.AddWffs(_wf);

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "DM");
            }
        }

        /// <summary>
        /// TS packages follow the same main and cut pattern, measured with GetWffs_TS.
        /// </summary>
        private void AddMate_TS(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, int p_row)
        {
            string Ways = this.m_parts.GetOtherParaValue(p_row, "Ways_TS");
            int WaysIndex = clsPub.ToInt(Ways);
            int WaysIndex_1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Ways_Cut_TS"));

            if (WaysIndex > 0)
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "TS", WaysIndex);
                mp.Name = "天棚饰面 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                string Wffs = p_Room.GetWffs_TS();
                if (Wffs != "")
                {
                    clsWffs _wf = new clsWffs(Wffs, "");
                    mp.AddWffs(_wf);
                }

                string Cut = p_Room.GetWffs_Cut();
                if (Cut != "" && WaysIndex_1 != WaysIndex)
                {
                    clsWffs _wf = new clsWffs(Cut, "扣减");
                    mp.AddWffs(_wf);
                }

                string T_Str = this.m_parts.GetOtherParaValue(p_row, "T_Str");
                if (T_Str != "")
                {
                    clsCaleWorkNum.AddWffsByWorkNumString(mp, "TS", T_Str);
                }

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "TS");
            }

            if (WaysIndex_1 > 0 && WaysIndex_1 != WaysIndex && p_Room.Cut != "")
            {
                clsMatePackage mp = new clsMatePackage();

                clsWays _ways = new clsWays(this.m_parts, "TS", WaysIndex_1);
                mp.Name = "天棚饰面 " + _ways.Name;
                mp.Unit = "平方";
                mp.Num = 1;
                string _DE = _ways.DE;
                if (_DE == "")
                    _DE = GetMethodWithDE(_ways.Name, m_WaysKind);
                mp.DE = GetWithDE_Normal(_DE);

                clsWffs _wf = new clsWffs(p_Room.Cut, "");
                mp.AddWffs(_wf);

                p_WorkNumPackage.AddMatePackage(mp);
                AddMate_OtherWays(p_WorkNumPackage, p_Room, mp, _DE, "DM");               
            }
        }


        /// <summary>
        /// Joins two expressions with '+', skipping empty ones, e.g. ("a","b") gives "a+b",
        /// ("a","") gives "a" and two empty inputs give "".
        /// </summary>
        private string GetWffs_Link(string p_wffs1, string p_wffs2)
        {
            string rtn = "";

            if (p_wffs1 != "")
            {
                rtn = p_wffs1;
            }

            if (p_wffs2 != "")
            {
                if (rtn == "") rtn = p_wffs2; else rtn = rtn + "+" + p_wffs2;                
            }
            return rtn;
        }

        /// <summary>
        /// Folds three expressions left to right through the two-argument overload, so empty inputs
        /// leave no stray '+'.
        /// </summary>
        private string GetWffs_Link(string p_wffs1, string p_wffs2, string p_wffs3)
        {
            string rtn = GetWffs_Link(p_wffs1, p_wffs2);
            rtn = GetWffs_Link(rtn, p_wffs3);
            return rtn;
        }

        /// <summary>
        /// Four-argument form of the same fold.
        /// </summary>
        private string GetWffs_Link(string p_wffs1, string p_wffs2, string p_wffs3, string p_wffs4)
        {
            string rtn = GetWffs_Link(p_wffs1, p_wffs2);
            rtn = GetWffs_Link(rtn, p_wffs3);
            rtn = GetWffs_Link(rtn, p_wffs4);
            return rtn;
        }

        /// <summary>
        /// Reads one table row into a new clsRoom: dimensions, heights with part-level defaults,
        /// corner kinds, optional per-wall setup from Setup_Str, TJ heights, cut data and the rooms
        /// listed in KJ_In, which are built recursively by this same method.
        /// </summary>
        private clsRoom GetRoomFromRow(int p_row)
        {
            // Part-level Hl, used below only when Setup_Str is present and a wall's Hl is 0.
            int Hl = clsPub.ToInt(this.m_parts.GetParaValue("Hl"));

            clsRoom rtn = new clsRoom(m_work);
            rtn.Name = this.m_parts.GetOtherParaValue(p_row, "Name");
            rtn.Num = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Num"));
            rtn.L_Rabbet = clsPub.ToInt(this.m_parts.GetParaValue("L_Rabbet"));
            rtn.Coe_JSJ = clsPub.ToDouble(this.m_parts.GetParaValue("Coe_JSJ"));
            rtn.InDK_TJ = this.m_parts.GetParaValue("L_TJInDK");

            rtn.InC = this.m_parts.GetParaValue("InC");

            rtn.SetB2 = this.m_parts.GetOtherParaValue(p_row, "B2");
            rtn.SetB3 = this.m_parts.GetOtherParaValue(p_row, "B3");
            rtn.SetH2 = this.m_parts.GetOtherParaValue(p_row, "H2");
            rtn.SetH3 = this.m_parts.GetOtherParaValue(p_row, "H3");

            // X and Y may be expressions; CalExpression evaluates them before ToInt.
            rtn.X = clsPub.ToInt(clsPub.CalExpression(this.m_parts.GetOtherParaValue(p_row, "X")));
            rtn.Y = clsPub.ToInt(clsPub.CalExpression(this.m_parts.GetOtherParaValue(p_row, "Y")));

            // Hc may carry a second height after '(', which goes to Hc_JSJ and is used only by
            // AddMate_JSJ_MT.
            string Hc = this.m_parts.GetOtherParaValue(p_row, "Hc");
            rtn.Hc = clsPub.ToInt(Hc);
            //判断是否有另一个高度
            string[] _C = Hc.Split('(');
            if (_C.Length > 1)
            {
                rtn.Hc_JSJ = clsPub.ToInt(_C[1]);
            }

            rtn.BH = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "BH"));
            // Zero or missing row values fall back to the part's Hc and BH, so a row only needs
            // them when it differs from the part.
            if (rtn.Hc == 0)
            {
                rtn.Hc = clsPub.ToInt(this.m_parts.GetParaValue("Hc"));
            }
            if (rtn.BH == 0)
            {
                rtn.BH = clsPub.ToInt(this.m_parts.GetParaValue("BH"));
            }

            // AngleKind_Str is parsed by clsIco, and its Kind1 to Kind4 values give the corner
            // kinds of the four walls.
            string s_AngleKind = this.m_parts.GetOtherParaValue(p_row, "AngleKind_Str");
            clsIco angleKind = new clsIco(s_AngleKind);
            rtn.AngleKind1 = angleKind.GetParaValue("Kind1");
            rtn.AngleKind2 = angleKind.GetParaValue("Kind2");
            rtn.AngleKind3 = angleKind.GetParaValue("Kind3");
            rtn.AngleKind4 = angleKind.GetParaValue("Kind4");


            // Without Setup_Str the wall fields keep the defaults of a new clsRoom, and the Hl
            // fallback below is not applied.
            string s_Setup = this.m_parts.GetOtherParaValue(p_row, "Setup_Str");
            if (s_Setup != "")
            {
                // The setup form is used only to read the string, with walls indexed 1 left, 2
                // top, 3 right, 4 bottom.
                Form.frmSetup_QT frm = new PE.Form.frmSetup_QT(s_Setup);
                rtn.Left_M = frm.GetM(1);
                rtn.Left_C = frm.GetC(1);
                rtn.Left_Space = frm.GetK(1);
                rtn.Left_Z = frm.GetZ(1);

                rtn.SetQH1 = clsPub.ToInt(frm.GetQH(1));
                rtn.Hl1 = clsPub.ToInt(frm.GetHl(1));
                rtn.WaysQ1 = clsPub.ToInt(frm.GetWays(1));
                // The raw out text is kept in SetQ1_OutLen, while OutQ1 is reduced to -1, 0 or 1:
                // any value above 1 or below -1 becomes 0. The same rule applies to walls 2 to 4.
                rtn.OutQ1 = clsPub.ToInt(frm.GetOut(1));
                rtn.SetQ1_OutLen = frm.GetOut(1);
                if (rtn.OutQ1 > 1)
                {
                    rtn.OutQ1 = 0;
                }
                else if (rtn.OutQ1 < -1)
                {
                    rtn.OutQ1 = 0;
                }

                rtn.Q1_CalcKind_Left = clsPub.ToInt(frm.GetKind_Left(1));
                rtn.Q1_CalcKind_Right = clsPub.ToInt(frm.GetKind_Right(1));
                rtn.Q1_T = frm.GetT(1);
                // The T length may be "inner/outer": the first expression goes to T_MHLen1 and the
                // optional second to T_MHLen_Out1.
                string[] _Len1 = frm.GetT_Len(1).Split('/');
                rtn.T_MHLen1 = clsPub.ToInt(clsPub.CalExpression(_Len1[0]));
                if (_Len1.Length > 1)
                {
                    rtn.T_MHLen_Out1 = clsPub.ToInt(clsPub.CalExpression(_Len1[1]));
                }

                // Walls 2, 3 and 4 repeat the wall 1 block with their own index.
                rtn.Top_M = frm.GetM(2);
                rtn.Top_C = frm.GetC(2);
                rtn.Top_Space = frm.GetK(2);
                rtn.Top_Z = frm.GetZ(2);

                rtn.SetQH2 = clsPub.ToInt(frm.GetQH(2));
                rtn.Hl2 = clsPub.ToInt(frm.GetHl(2));
                rtn.WaysQ2 = clsPub.ToInt(frm.GetWays(2));
                rtn.OutQ2 = clsPub.ToInt(frm.GetOut(2));
                rtn.SetQ2_OutLen = frm.GetOut(2);
                if (rtn.OutQ2 > 1)
                {
                    rtn.OutQ2 = 0;
                }
                else if (rtn.OutQ2 < -1)
                {
                    rtn.OutQ2 = 0;
                }

                rtn.Q2_CalcKind_Left = clsPub.ToInt(frm.GetKind_Left(2));
                rtn.Q2_CalcKind_Right = clsPub.ToInt(frm.GetKind_Right(2));
                rtn.Q2_T = frm.GetT(2);
                string[] _Len2 = frm.GetT_Len(2).Split('/');
                rtn.T_MHLen2 = clsPub.ToInt(clsPub.CalExpression(_Len2[0]));
                if (_Len2.Length > 1)
                {
                    rtn.T_MHLen_Out2 = clsPub.ToInt(clsPub.CalExpression(_Len2[1]));
                } 

                rtn.Right_M = frm.GetM(3);
                rtn.Right_C = frm.GetC(3);
                rtn.Right_Space = frm.GetK(3);
                rtn.Right_Z = frm.GetZ(3);

                rtn.SetQH3 = clsPub.ToInt(frm.GetQH(3));
                rtn.Hl3 = clsPub.ToInt(frm.GetHl(3));
                rtn.WaysQ3 = clsPub.ToInt(frm.GetWays(3));
                rtn.OutQ3 = clsPub.ToInt(frm.GetOut(3));
                rtn.SetQ3_OutLen = frm.GetOut(3);
                if (rtn.OutQ3 > 1)
                {
                    rtn.OutQ3 = 0;
                }
                else if (rtn.OutQ3 < -1)
                {
                    rtn.OutQ3 = 0;
                }

                rtn.Q3_CalcKind_Left = clsPub.ToInt(frm.GetKind_Left(3));
                rtn.Q3_CalcKind_Right = clsPub.ToInt(frm.GetKind_Right(3));
                rtn.Q3_T = frm.GetT(3);
                string[] _Len3 = frm.GetT_Len(3).Split('/');
                rtn.T_MHLen3 = clsPub.ToInt(clsPub.CalExpression(_Len3[0]));
                if (_Len3.Length > 1)
                {
                    rtn.T_MHLen_Out3 = clsPub.ToInt(clsPub.CalExpression(_Len3[1]));
                }

                rtn.Blow_M = frm.GetM(4);
                rtn.Blow_C = frm.GetC(4);
                rtn.Blow_Space = frm.GetK(4);
                rtn.Blow_Z = frm.GetZ(4);

                rtn.SetQH4 = clsPub.ToInt(frm.GetQH(4));
                rtn.Hl4 = clsPub.ToInt(frm.GetHl(4));
                rtn.WaysQ4 = clsPub.ToInt(frm.GetWays(4));
                rtn.OutQ4 = clsPub.ToInt(frm.GetOut(4));
                rtn.SetQ4_OutLen = frm.GetOut(4);
                if (rtn.OutQ4 > 1)
                {
                    rtn.OutQ4 = 0;
                }
                else if (rtn.OutQ4 < -1)
                {
                    rtn.OutQ4 = 0;
                }

                rtn.Q4_CalcKind_Left = clsPub.ToInt(frm.GetKind_Left(4));
                rtn.Q4_CalcKind_Right = clsPub.ToInt(frm.GetKind_Right(4));
                rtn.Q4_T = frm.GetT(4);
                string[] _Len4 = frm.GetT_Len(4).Split('/');
                rtn.T_MHLen4 = clsPub.ToInt(clsPub.CalExpression(_Len4[0]));
                if (_Len4.Length > 1)
                {
                    rtn.T_MHLen_Out4 = clsPub.ToInt(clsPub.CalExpression(_Len4[1]));
                }

                // Walls without their own Hl take the part's Hl, so later calculations never see 0
                // for a wall set up here.
                if (rtn.Hl1 == 0)
                {
                    rtn.Hl1 = Hl;
                }
                if (rtn.Hl2 == 0)
                {
                    rtn.Hl2 = Hl;
                }
                if (rtn.Hl3 == 0)
                {
                    rtn.Hl3 = Hl;
                }
                if (rtn.Hl4 == 0)
                {
                    rtn.Hl4 = Hl;
                }
                frm.Dispose();
            }

            // Heights of C and TJ come from the row; the TJ height may carry an inside board
            // height after '('.
            rtn.Height_C = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "CHeight"));

            string Height_TJ_Str = m_parts.GetOtherParaValue(p_row, "TJ_Height");
            rtn.Height_TJ = clsPub.ToInt(Height_TJ_Str);
            if (clsPub.IsSplitByChar(Height_TJ_Str, '('))
            {
                rtn.Height_TJ_Inside = clsPub.ToInt(clsPub.GetSplitString(Height_TJ_Str, '(', 1));
            }


            rtn.Del_TJ = clsPub.ToInt(this.m_parts.GetOtherParaValue(p_row, "Del_TJ"));

            rtn.Mod_Z = this.m_parts.GetOtherParaValue(p_row, "Mod_Z");

            // Cut is stored raw; AddMate_DM and the others use it as the expression of the
            // cut-area package.
            rtn.Cut = this.m_parts.GetOtherParaValue(p_row, "Cut");

            // KJ_In lists rooms inside this one, separated by '/'; each name may end with a space
            // and four 0/1 flags for its sides, e.g. "R2 1010" means room "R2" with sides 1 and 3
            // set.
            string KJ_In = this.m_parts.GetOtherParaValue(p_row, "KJ_In");
            if (KJ_In != "")
            {
                string[] _KJ_In = KJ_In.Split('/');

                for (int i = 0; i < _KJ_In.Length; i++)
                {
                    string _side1 = "";
                    string _side2 = "";
                    string _side3 = "";
                    string _side4 = "";

                    string pName = _KJ_In[i];
                    // Only names longer than the 5-character suffix are checked, so a name still
                    // remains after the suffix is cut off.
                    if (pName.Length > 5)
                    {
                        string tempStr = pName.Substring(pName.Length - 5);
                        string tempStr1 = tempStr.Substring(0, 1);
                        _side1 = tempStr.Substring(1, 1);
                        _side2 = tempStr.Substring(2, 1);
                        _side3 = tempStr.Substring(3, 1);
                        _side4 = tempStr.Substring(4, 1);

                        // The suffix is removed only when it is a space followed by four 0 or 1
                        // characters; otherwise the whole text is the name and all side flags are
                        // empty.
                        if (tempStr1 == " " && (_side1 == "0" || _side1 == "1") && (_side2 == "0" || _side2 == "1") && (_side3 == "0" || _side3 == "1") && (_side4 == "0" || _side4 == "1"))
                        {
                            pName = pName.Substring(0, pName.Length - 5);
                        }
                        else
                        {
                            _side1 = "";
                            _side2 = "";
                            _side3 = "";
                            _side4 = "";
                        }
                    }

                    // The first row with a matching name is used, so duplicate names resolve to
                    // the earliest row; a name with no match adds nothing.
                    for (int j = 0; j < this.m_parts.Table.Rows.Count; j++)
                    {
                        if (this.m_parts.GetOtherParaValue(j, "Name") == pName)
                        {
                            // The inside room is built with the same method, so its own KJ_In is
                            // expanded too.
                            clsRoom _room = GetRoomFromRow(j);
                            _room.ByRoomSide1 = clsPub.ToInt(_side1);
                            _room.ByRoomSide2 = clsPub.ToInt(_side2);
                            _room.ByRoomSide3 = clsPub.ToInt(_side3);
                            _room.ByRoomSide4 = clsPub.ToInt(_side4);

                            rtn.RoomList.Add(_room);

                            break;
                        }
                    }
                }
            }


            return rtn;
        }


        /// <summary>
        /// Label for wall 1 to 4 (left, top, right, bottom) used on QT Wffs entries; any other
        /// index gives an empty label.
        /// </summary>
        private string GetQSM(int p_Index)
        {
            string rtn = "";
            if (p_Index == 1)
            {
                rtn = "左边墙";
            }
            else if (p_Index == 2)
            {
                rtn = "上边墙";
            }
            else if (p_Index == 3)
            {
                rtn = "右边墙";
            }
            else if (p_Index == 4)
            {
                rtn = "下边墙";
            }

            return rtn;
        }

        /// <summary>
        /// 添加其他方案
        /// </summary>
        private void AddMate_OtherWays(clsWorkNumPackage p_WorkNumPackage, clsRoom p_Room, clsMatePackage p_MP, string p_DE, string p_Kind)
        {
            // Turns the '#' and 'X' entries of a DE list into extra packages: each is a clone of
            // p_MP with the entry's own DE and a Wffs scaled by the factor after 'X'.
            if (p_DE != "")
            {
                string _DE = GetWithDE_Other(p_DE);
                if (_DE != "")
                {
                    string[] s_DE = _DE.Split('/');

                    for (int i = 0; i < s_DE.Length; i++)
                    {
                        string DE = s_DE[i];
                        // A '#' entry is measured from the room's KL expression when p_Kind is
                        // "DM" and from its TS expression when p_Kind is "TM"; for any other kind
                        // CalStr stays empty.
                        if (DE.Length > 1 && DE.Substring(0, 1) == "#")
                        {
                            DE = DE.Substring(1);
                            // The text after '#' is "code" or "codeXfactor"; with no factor, num
                            // stays 0 and the value is added unscaled.
                            string[] s_DE1 = DE.Split('X');
                            double num = 0;
                            if (s_DE1.Length > 1)
                            {
                                num = clsPub.ToDouble(s_DE1[1]);
                            }

                            clsMatePackage mp = p_MP.Clone();
                            mp.DE = s_DE1[0];

                            string CalStr = "";
                            if (p_Kind == "DM")
                                CalStr = p_Room.GetWffs_KL();
                            else if (p_Kind == "TM")
                                CalStr = p_Room.GetWffs_TS();
                            double cValue = clsPub.ToDouble(clsPub.CalExpression(CalStr));

                            // The sign is moved in front of the value, e.g. KL evaluating to 12.5
                            // with "#D1X0.5" adds "12.5*0.5" and with "#D1X-0.5" adds "-12.5*0.5".
                            if (num != 0)
                            {
                                if (num > 0)
                                    mp.AddWffs(new clsWffs(cValue.ToString() + "*" + s_DE1[1], ""));
                                else if (num < 0)
                                {
                                    mp.AddWffs(new clsWffs("-" + cValue.ToString() + "*" + s_DE1[1].Substring(1), ""));
                                }
                            }
                            else mp.AddWffs(new clsWffs(cValue.ToString(), ""));

                            p_WorkNumPackage.AddMatePackage(mp);
                        }
                        else if (DE.IndexOf("X") > 0)
                        {
                            // A plain "codeXfactor" entry is measured from the quantity of p_MP
                            // itself: the clone is taken first, then CaleWorkNum is called on p_MP
                            // and its WorkNum is used, e.g. WorkNum 20 with "D2X1.5" adds
                            // "20*1.5".
                            string[] s_DE1 = DE.Split('X');
                            double num = clsPub.ToDouble(s_DE1[1]);

                            clsMatePackage mp = p_MP.Clone();
                            p_MP.CaleWorkNum();
                            mp.DE = s_DE1[0];
                            double Area = p_MP.WorkNum;
                            if (num > 0)
                            {
                                mp.AddWffs(new clsWffs(Area.ToString() + "*" + s_DE1[1], ""));
                            }
                            else if (num < 0)
                            {
                                mp.AddWffs(new clsWffs("-" + Area.ToString() + "*" + s_DE1[1].Substring(1), ""));
                            }

                            p_WorkNumPackage.AddMatePackage(mp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取正常的定额总和
        /// </summary>
        private string GetWithDE_Normal(string p_DE)
        {
            // Keeps the non-empty plain entries of a '/'-separated DE list in order, e.g.
            // "A1/#B2X1.5/C3X2//D4" gives "A1/D4"; a lone "#" is not longer than 1 and so is kept,
            // and an 'X' at position 0 does not mark an entry.
            string rtn = "";

            string[] s_DE = p_DE.Split('/');

            for (int i = 0; i < s_DE.Length; i++)
            {
                if (s_DE[i].Length > 1 && s_DE[i].Substring(0, 1) == "#")
                {
                    continue;
                }
                else if (s_DE[i].IndexOf("X") > 0)
                {
                    continue;
                }
                else
                {
                    if (s_DE[i] != "")
                    {
                        if (rtn == "") rtn = s_DE[i]; else rtn = rtn + "/" + s_DE[i];
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// 获取附加的定额总和
        /// </summary>
        private string GetWithDE_Other(string p_DE)
        {
            // Complement of GetWithDE_Normal: keeps only the '#' entries and the entries with 'X'
            // after their first character, e.g. "A1/#B2X1.5/C3X2" gives "#B2X1.5/C3X2".
            string rtn = "";

            string[] s_DE = p_DE.Split('/');

            for (int i = 0; i < s_DE.Length; i++)
            {
                if (s_DE[i].Length > 1 && s_DE[i].Substring(0, 1) == "#")
                {
                    if (rtn == "") rtn = s_DE[i]; else rtn = rtn + "/" + s_DE[i];
                }
                else if (s_DE[i].IndexOf("X") > 0)
                {
                    if (rtn == "") rtn = s_DE[i]; else rtn = rtn + "/" + s_DE[i];
                }
            }

            return rtn;
        }

        /// <summary>
        /// DE fallback for TJ packages: the method file's DE list reduced to its plain entries.
        /// </summary>
        private string GetMethodWithDE_Normal(string p_WaysName, string p_WaysKind)
        {
            string rtn = "";
            string _DE = GetMethodWithDE(p_WaysName, p_WaysKind);
            rtn = GetWithDE_Normal(_DE);

            return rtn;
        }

        private string GetMethodWithDE_Other(string p_WaysName)
        {
            string rtn = "";

            return rtn;
        }

        /// <summary>
        /// 获取方案中的定额
        /// </summary>
        private string GetMethodWithDE(string p_WaysName, string p_WaysKind)
        {
            // Collects the DE codes of all units of the method file named after the ways, joined
            // by '/'; an empty ways name returns "".
            string rtn = "";

            if (p_WaysName != "")
            {
                // The file name is derived from the ways name and the ways kind by
                // GetMethodFullName.
                string _name = Project.clsCaleWorkNum.GetMethodFullName(p_WaysName, p_WaysKind);

                string _mPath = "";
                // For each known ways kind the user method folder is tried first and the system
                // folder is used when no file exists there; any other kind leaves the path empty
                // unless the project folder has the file.
                if (p_WaysKind == "L06J002")
                {
                    _mPath = clsPub.Path + "System\\Method_User_L06J002\\";
                    if (!File.Exists(_mPath + _name + ".xml"))
                    {
                        _mPath = clsPub.Path + "System\\Method_L06J002\\";
                    }
                }
                else if (p_WaysKind == "L96J002")
                {
                    _mPath = clsPub.Path + "System\\Method_User\\";
                    if (!File.Exists(_mPath + _name + ".xml"))
                    {
                        _mPath = clsPub.Path + "System\\Method\\";
                    }
                }


                // A method file saved in the project's SavePath overrides both system folders.
                if (m_work != null && File.Exists(m_work.SavePath + _name + ".xml"))
                {
                    _mPath = m_work.SavePath;
                }

                clsMethod method = new clsMethod(_mPath, _name);
                // Units with an empty DE are skipped, so the result has no empty entries between
                // '/' separators.
                for (int i = 0; i < method.Count; i++)
                {
                    string s_de = method.GetMethodUnit(i).DE;
                    if (s_de != "")
                    {
                        if (rtn == "") rtn = s_de; else rtn = rtn + "/" + s_de;
                    }
                }
            }

            return rtn;
        }
    }
}
