using System;
using System.Collections;
using Project;

namespace PE.CaleWorkNum
{
    /// <summary>
    /// 房间(开间): one room of the room table with its four walls, 1 = left, 2 = top, 3 = right,
    /// 4 = bottom. X (along walls 2 and 4) and Y (along walls 1 and 3) are axis sizes in mm. A
    /// wall's inner face lies SetB2 (left), SetB3 (right), SetH2 (top) or SetH3 (bottom) from its
    /// axis, or half its thickness SetQHn when that is empty. The corners are 1 top-left, 2
    /// top-right, 3 bottom-right and 4 bottom-left, so wall 1 runs from corner 1 to 4, wall 2 from
    /// 1 to 2, wall 3 from 2 to 3 and wall 4 from 4 to 3; AngleKindn "1" puts a constructional
    /// column at corner n. Each wall is measured as a clsCakeQ, and every Get… method returns a
    /// formula in metres ("" when there is nothing to measure).
    /// </summary>
    public class clsRoom
    {
        private PE.Work.clsWork m_work = null;

        public string Name = "";
        public int Num = 0;
        public int L_Rabbet = 0;            //马牙槎长度
        public double Coe_JSJ = 0;          //抹灰脚手架系数
        public string InDK_TJ = "";         //洞口侧壁深度(可含墙厚W)
        public string InC = "是";

        public string SetB2 = "";           //左墙轴线至内边
        public string SetB3 = "";           //右墙轴线至内边
        public string SetH2 = "";           //上墙轴线至内边
        public string SetH3 = "";           //下墙轴线至内边

        public int X = 0;                   //开间(轴线)
        public int Y = 0;                   //进深(轴线)
        public int Hc = 0;                  //层高
        public int Hc_JSJ = 0;              //脚手架计算高度
        public int BH = 0;                  //板厚

        public string AngleKind1 = "";
        public string AngleKind2 = "";
        public string AngleKind3 = "";
        public string AngleKind4 = "";

        //门、窗、空圈、附墙柱
        public string Left_M = "", Left_C = "", Left_Space = "", Left_Z = "";
        public string Top_M = "", Top_C = "", Top_Space = "", Top_Z = "";
        public string Right_M = "", Right_C = "", Right_Space = "", Right_Z = "";
        public string Blow_M = "", Blow_C = "", Blow_Space = "", Blow_Z = "";

        public int SetQH1 = 0, SetQH2 = 0, SetQH3 = 0, SetQH4 = 0;         //墙厚
        public int Hl1 = 0, Hl2 = 0, Hl3 = 0, Hl4 = 0;                     //梁高
        public int WaysQ1 = 0, WaysQ2 = 0, WaysQ3 = 0, WaysQ4 = 0;         //砌筑做法
        public int OutQ1 = 0, OutQ2 = 0, OutQ3 = 0, OutQ4 = 0;             //1-外墙 -1-另一面也抹
        public string SetQ1_OutLen = "", SetQ2_OutLen = "", SetQ3_OutLen = "", SetQ4_OutLen = "";
        public int Q1_CalcKind_Left = 0, Q2_CalcKind_Left = 0, Q3_CalcKind_Left = 0, Q4_CalcKind_Left = 0;
        public int Q1_CalcKind_Right = 0, Q2_CalcKind_Right = 0, Q3_CalcKind_Right = 0, Q4_CalcKind_Right = 0;
        public string Q1_T = "", Q2_T = "", Q3_T = "", Q4_T = "";         //砌筑量调整(立方)
        public int T_MHLen1 = 0, T_MHLen2 = 0, T_MHLen3 = 0, T_MHLen4 = 0; //抹灰长度调整(mm)
        public int T_MHLen_Out1 = 0, T_MHLen_Out2 = 0, T_MHLen_Out3 = 0, T_MHLen_Out4 = 0;

        public int Height_C = 0;            //窗台高
        public int Height_TJ = 0;           //踢脚高
        public int Height_TJ_Inside = 0;
        public int Del_TJ = 0;              //抹灰扣踢脚
        public string Mod_Z = "";           //中间柱 b*h*数量
        public string Cut = "";             //内部另算的面积(平方)
        public string CrossZ = "";          //间隔墙穿过的柱 b*h*数量
        public string Area_Del_OtherQ_KL = "";
        public string Area_Del_OtherQ_DM = "";

        //内部开间: 1 = 这一边靠着外间的墙
        public int ByRoomSide1 = 0, ByRoomSide2 = 0, ByRoomSide3 = 0, ByRoomSide4 = 0;
        public ArrayList RoomList = new ArrayList();

        public clsRoom(PE.Work.clsWork p_work)
        {
            m_work = p_work;
        }

        /// <summary>
        /// A partition's beam height: it stands for wall 1 alone.
        /// </summary>
        public string HL
        {
            set { Hl1 = clsPub.ToInt(value); }
        }

        #region 砌筑
        /// <summary>
        /// Masonry volume of one wall; "" when the wall has no thickness.
        /// </summary>
        public string GetWffs_QT(int p_Wall)
        {
            if (GetQH(p_Wall) <= 0 || GetLen(p_Wall) <= 0) return "";

            clsCakeQ q = GetCakeQ(p_Wall);
            q.H_QL = Pick(p_Wall, Hl1, Hl2, Hl3, Hl4);
            q.Cross_KZ = GetCrossStr(p_Wall);
            q.T_V = Pick(p_Wall, Q1_T, Q2_T, Q3_T, Q4_T);
            return q.GetWffs();
        }
        #endregion

        #region 抹灰
        /// <summary>
        /// Plaster of the room's inner faces, and of the faces its inner rooms turn into it.
        /// </summary>
        public string GetWffs_MH()
        {
            string rtn = "";
            for (int i = 1; i <= 4; i++)
            {
                rtn = Link(rtn, GetWffs_MH(i));
            }
            foreach (clsRoom room in RoomList)
            {
                for (int i = 1; i <= 4; i++)
                {
                    if (room.GetByRoomSide(i) != 1)
                    {
                        rtn = Link(rtn, room.GetFace_MH(i, room.GetInRoomLen(i), -room.GetSpaceLen(i), room.BH, Del_TJ, Height_TJ));
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Plaster of one wall's inner face: the net length, less the gaps, plus the sides of its
        /// attached columns and the length adjustment, times the clear height, less the openings.
        /// </summary>
        public string GetWffs_MH(int p_Wall)
        {
            int adjust = Pick(p_Wall, T_MHLen1, T_MHLen2, T_MHLen3, T_MHLen4) - GetSpaceLen(p_Wall) + 2 * GetZSize(p_Wall, false);
            return GetFace_MH(p_Wall, GetNetLen(p_Wall), adjust, BH, Del_TJ, Height_TJ);
        }

        /// <summary>
        /// Plaster of one wall's outer face. An outer wall (1) runs to the outer corners over the
        /// whole storey height; -1 plasters the other face like an inner one; a set length above 1
        /// gives the outer length itself.
        /// </summary>
        public string GetWffs_MH_Out(int p_Wall)
        {
            int outQ = GetOutQ(p_Wall);
            if (outQ == 0 && clsPub.ToInt(GetSetOutLen(p_Wall)) <= 1) return "";

            int adjust = Pick(p_Wall, T_MHLen_Out1, T_MHLen_Out2, T_MHLen_Out3, T_MHLen_Out4) - GetSpaceLen(p_Wall);
            return GetFace_MH(p_Wall, GetOutLen(p_Wall), adjust, outQ == -1 ? BH : 0, 0, 0);
        }

        /// <summary>
        /// Plaster of the free-standing columns Mod_Z ("b*h*数量"): girth times clear height.
        /// </summary>
        public string GetWffs_MH_Z()
        {
            string rtn = "";
            if (Mod_Z == "") return rtn;

            double h = (Hc - BH) / 1000.0;
            foreach (string s in Mod_Z.Split('/'))
            {
                int[] size = GetSize(s);
                if (size[0] + size[1] <= 0) continue;

                string wffs = "2*(" + (size[0] / 1000.0).ToString() + "+" + (size[1] / 1000.0).ToString() + ")*" + h.ToString();
                if (size[2] > 1) wffs = wffs + "*" + size[2].ToString();
                rtn = Link(rtn, wffs);
            }
            return rtn;
        }
        #endregion

        #region 踢脚
        /// <summary>
        /// Skirting of the whole room at height p_Height (mm): an area, or a length when 0.
        /// </summary>
        public string GetWffs_TJ(int p_Height)
        {
            string rtn = "";
            for (int i = 1; i <= 4; i++)
            {
                rtn = Link(rtn, GetWffs_TJ(i, 0, p_Height));
            }
            foreach (clsRoom room in RoomList)
            {
                for (int i = 1; i <= 4; i++)
                {
                    if (room.GetByRoomSide(i) != 1)
                    {
                        rtn = Link(rtn, room.GetFace_TJ(i, room.GetInRoomLen(i), -room.GetSpaceLen(i), p_Height));
                    }
                }
            }
            return rtn;
        }

        public string GetWffs_TJ(int p_Wall, int p_BeOutQ)
        {
            return GetWffs_TJ(p_Wall, p_BeOutQ, Height_TJ);
        }

        /// <summary>
        /// Skirting of one wall at height p_Height: its inner face when p_BeOutQ is 0, otherwise its
        /// outer face.
        /// </summary>
        public string GetWffs_TJ(int p_Wall, int p_BeOutQ, int p_Height)
        {
            if (p_BeOutQ == 0)
            {
                int adjust = Pick(p_Wall, T_MHLen1, T_MHLen2, T_MHLen3, T_MHLen4) - GetSpaceLen(p_Wall) + 2 * GetZSize(p_Wall, false);
                return GetFace_TJ(p_Wall, GetNetLen(p_Wall), adjust, p_Height);
            }
            int adjust_Out = Pick(p_Wall, T_MHLen_Out1, T_MHLen_Out2, T_MHLen_Out3, T_MHLen_Out4) - GetSpaceLen(p_Wall);
            return GetFace_TJ(p_Wall, GetOutLen(p_Wall), adjust_Out, p_Height);
        }
        #endregion

        #region 脚手架
        /// <summary>
        /// Masonry scaffold of a wall built with this room (a masonry way is set); outer walls get
        /// theirs outside.
        /// </summary>
        public string GetWffs_JSJ(int p_Wall)
        {
            if (Pick(p_Wall, WaysQ1, WaysQ2, WaysQ3, WaysQ4) <= 0 || GetQH(p_Wall) <= 0 || GetOutQ(p_Wall) == 1) return "";
            return GetStagingCake(p_Wall).GetWffs_Staging_WithoutMH();
        }

        /// <summary>
        /// Plaster scaffold of one wall's inner face: net length times height times Coe_JSJ.
        /// </summary>
        public string GetWffs_JSJ_MH(int p_Wall)
        {
            if (GetNetLen(p_Wall) <= 0) return "";
            clsCakeQ q = GetStagingCake(p_Wall);
            q.OutQ = 1;
            return q.GetWffs_Staging_MH();
        }

        private clsCakeQ GetStagingCake(int p_Wall)
        {
            clsCakeQ q = GetCakeQ(p_Wall);
            q.Kind_Left = 0;
            q.Kind_Right = 0;
            q.Cross_KZ = GetCrossStr(p_Wall);
            if (Hc_JSJ > 0) q.H_JSJ = Hc_JSJ - BH;
            return q;
        }
        #endregion

        #region 地面、天棚
        /// <summary>
        /// Floor (整体面层): the net area, less the inner rooms and the partitions set to be taken
        /// off.
        /// </summary>
        public string GetWffs_DM()
        {
            return GetWffs_Del(GetWffs_Area(), Area_Del_OtherQ_DM, "扣间隔墙");
        }

        /// <summary>
        /// Tiling (块料): as the floor, less the attached and free-standing columns, plus the
        /// openings of the doors and gaps down to the reveal depth.
        /// </summary>
        public string GetWffs_KL()
        {
            string rtn = GetWffs_Area();
            if (rtn == "") return rtn;

            double area = 0;
            double open = 0;
            for (int i = 1; i <= 4; i++)
            {
                area += GetZSize(i, true) / 1000000.0;
                open += (GetDoorWidth(Pick(i, Left_M, Top_M, Right_M, Blow_M)) + GetSpaceLen(i)) / 1000.0 * GetDepth_DK(i);
            }
            rtn = GetWffs_Del(rtn, Math.Round(area, 4).ToString(), "扣附墙柱");
            rtn = GetWffs_Del(rtn, Math.Round(GetArea_Z(), 4).ToString(), "扣中间柱");
            open = Math.Round(open, 4);
            if (open > 0) rtn = rtn + "+" + open.ToString() + "@ 加门洞@";
            return GetWffs_Del(rtn, Area_Del_OtherQ_KL, "扣间隔墙");
        }

        /// <summary>
        /// Ceiling plaster: the net area, less the inner rooms only.
        /// </summary>
        public string GetWffs_TM()
        {
            return GetWffs_Area();
        }

        /// <summary>
        /// Ceiling finish: the net area, less the inner rooms and the free-standing columns.
        /// </summary>
        public string GetWffs_TS()
        {
            string rtn = GetWffs_Area();
            if (rtn == "") return rtn;
            return GetWffs_Del(rtn, Math.Round(GetArea_Z(), 4).ToString(), "扣中间柱");
        }

        /// <summary>
        /// The inner cut-out Cut (a formula in square metres), as a deduction.
        /// </summary>
        public string GetWffs_Cut()
        {
            if (Cut == "") return "";
            return "-(" + Cut + ")";
        }

        /// <summary>
        /// Floor taken by one wall: net length times thickness.
        /// </summary>
        public double GetArea_QInDM(int p_Wall)
        {
            return Math.Round(GetNetLen(p_Wall) / 1000.0 * GetQH(p_Wall) / 1000.0, 4);
        }

        /// <summary>
        /// Tiles taken by one wall: as GetArea_QInDM, without its door openings and gaps.
        /// </summary>
        public double GetArea_QInDM_KL(int p_Wall)
        {
            int len = GetNetLen(p_Wall) - GetDoorWidth(Pick(p_Wall, Left_M, Top_M, Right_M, Blow_M)) - GetSpaceLen(p_Wall);
            if (len < 0) len = 0;
            return Math.Round(len / 1000.0 * GetQH(p_Wall) / 1000.0, 4);
        }

        /// <summary>
        /// Net area X by Y less the footprints of the inner rooms.
        /// </summary>
        private string GetWffs_Area()
        {
            int x = GetNetLen(2);
            int y = GetNetLen(1);
            if (x <= 0 || y <= 0) return "";

            string rtn = (x / 1000.0).ToString() + "*" + (y / 1000.0).ToString();
            foreach (clsRoom room in RoomList)
            {
                rtn = GetWffs_Del(rtn, room.GetArea_InRoom().ToString(), "扣" + room.Name);
            }
            return rtn;
        }

        /// <summary>
        /// Footprint of an inner room inside its host: the net area grown by the walls of the sides
        /// that stand free in the host.
        /// </summary>
        private double GetArea_InRoom()
        {
            return Math.Round(GetInRoomLen(2) / 1000.0 * GetInRoomLen(1) / 1000.0, 4);
        }

        /// <summary>
        /// Length of an inner room's side as seen from the host.
        /// </summary>
        private int GetInRoomLen(int p_Wall)
        {
            int c1 = GetCross(p_Wall, true);
            int c2 = GetCross(p_Wall, false);
            int rtn = GetNetLen(p_Wall);
            if (GetByRoomSide(c1) != 1) rtn += GetQH(c1);
            if (GetByRoomSide(c2) != 1) rtn += GetQH(c2);
            return rtn;
        }

        private double GetArea_Z()
        {
            double rtn = 0;
            foreach (string s in Mod_Z.Split('/'))
            {
                int[] size = GetSize(s);
                rtn += size[0] / 1000.0 * size[1] / 1000.0 * size[2];
            }
            return rtn;
        }

        private string GetWffs_Del(string p_wffs, string p_Area, string p_SM)
        {
            if (p_wffs == "" || clsPub.ToDouble(p_Area) <= 0) return p_wffs;
            return p_wffs + "-" + p_Area + "@ " + p_SM + "@";
        }
        #endregion

        #region 墙的尺寸
        /// <summary>
        /// One wall measured as a wall segment: axis length with the crossing walls' inner (B2, B3)
        /// and outer (B1, B4) parts, its openings and the room's heights.
        /// </summary>
        private clsCakeQ GetCakeQ(int p_Wall)
        {
            int c1 = GetCross(p_Wall, true);
            int c2 = GetCross(p_Wall, false);

            clsCakeQ q = new clsCakeQ();
            q.Work = m_work;
            q.L = GetLen(p_Wall);
            q.B2 = GetOffset(c1);
            q.B1 = GetQH(c1) - q.B2;
            q.B3 = GetOffset(c2);
            q.B4 = GetQH(c2) - q.B3;
            q.Kind_Left = GetJoinKind(p_Wall, true);
            q.Kind_Right = GetJoinKind(p_Wall, false);
            q.W = GetQH(p_Wall);
            q.Hc = Hc;
            q.BH = BH;
            q.L_Mao = L_Rabbet;
            q.Coe_JSJ = Coe_JSJ;
            q.DK = Pick(p_Wall, Left_M, Top_M, Right_M, Blow_M);
            q.DK_C = Pick(p_Wall, Left_C, Top_C, Right_C, Blow_C);
            q.DK_C_H = (Height_C / 1000.0).ToString();
            q.InDK_TJ = InDK_TJ;
            q.InC = InC;
            return q;
        }

        /// <summary>
        /// A face of one wall p_Len long (mm), to be measured as it stands.
        /// </summary>
        private clsCakeQ GetFaceCake(int p_Wall, int p_Len, int p_Adjust)
        {
            clsCakeQ q = GetCakeQ(p_Wall);
            q.L = p_Len;
            q.B1 = 0;
            q.B2 = 0;
            q.B3 = 0;
            q.B4 = 0;
            q.Kind_Left = 10;
            q.Kind_Right = 10;
            if (p_Adjust != 0) q.T_Len = (p_Adjust / 1000.0).ToString();
            q.T_Len_TJ = q.T_Len;
            return q;
        }

        /// <summary>
        /// Plaster of a face from the floor to p_BH under the storey top, less its openings and,
        /// when p_DelTJ is 1, its skirting board p_Height_TJ high.
        /// </summary>
        private string GetFace_MH(int p_Wall, int p_Len, int p_Adjust, int p_BH, int p_DelTJ, int p_Height_TJ)
        {
            if (p_Len <= 0) return "";
            clsCakeQ q = GetFaceCake(p_Wall, p_Len, p_Adjust);
            q.BH = p_BH;
            q.T_DelTJ = p_DelTJ.ToString();
            q.H_TJ = p_Height_TJ;
            q.TJ_Kind = "1";
            return q.GetWffs_MH(1);
        }

        private string GetFace_TJ(int p_Wall, int p_Len, int p_Adjust, int p_Height)
        {
            if (p_Len <= 0) return "";
            clsCakeQ q = GetFaceCake(p_Wall, p_Len, p_Adjust);
            q.H_TJ = p_Height;
            return q.GetWffs_TJ(1);
        }

        /// <summary>
        /// Join code (as clsCakeQ reads it) at the start (left or top) or end of a wall. The setup
        /// gives 1 T型, 2 L型, 3 对接; by default two outer walls meet at an L corner, an outer wall
        /// runs on to the axis of an inner one that stops at it, and between inner walls the top and
        /// bottom walls run on. A corner column stops the wall at the column.
        /// </summary>
        private int GetJoinKind(int p_Wall, bool p_Start)
        {
            int cross = GetCross(p_Wall, p_Start);
            int kind = p_Start ? Pick(p_Wall, Q1_CalcKind_Left, Q2_CalcKind_Left, Q3_CalcKind_Left, Q4_CalcKind_Left)
                : Pick(p_Wall, Q1_CalcKind_Right, Q2_CalcKind_Right, Q3_CalcKind_Right, Q4_CalcKind_Right);

            int rtn;
            if (kind == 1) rtn = 0;
            else if (kind == 2) rtn = 1;
            else if (kind == 3) rtn = 10;
            else if (GetOutQ(p_Wall) == 1 && GetOutQ(cross) == 1) rtn = 1;
            else if (GetOutQ(p_Wall) == 1) rtn = 10;
            else if (GetOutQ(cross) == 1) rtn = 0;
            else if (p_Wall % 2 == 0) rtn = 10;
            else rtn = 0;

            int corner;
            if (p_Wall == 1) corner = p_Start ? 1 : 4;
            else if (p_Wall == 2) corner = p_Start ? 1 : 2;
            else if (p_Wall == 3) corner = p_Start ? 2 : 3;
            else corner = p_Start ? 4 : 3;

            if (Pick(corner, AngleKind1, AngleKind2, AngleKind3, AngleKind4) == "1")
            {
                rtn = (rtn == 1) ? 3 : 2;
            }
            return rtn;
        }

        /// <summary>
        /// The wall met at the start (left or top) or end of a wall.
        /// </summary>
        private int GetCross(int p_Wall, bool p_Start)
        {
            if (p_Wall % 2 == 1) return p_Start ? 2 : 4;
            return p_Start ? 1 : 3;
        }

        /// <summary>
        /// Axis length of a wall.
        /// </summary>
        private int GetLen(int p_Wall)
        {
            return (p_Wall % 2 == 1) ? Y : X;
        }

        /// <summary>
        /// Inner face length of a wall, between the crossing walls.
        /// </summary>
        private int GetNetLen(int p_Wall)
        {
            return GetLen(p_Wall) - GetOffset(GetCross(p_Wall, true)) - GetOffset(GetCross(p_Wall, false));
        }

        /// <summary>
        /// Outer face length: a set length above 1, else for an outer wall the axis length grown to
        /// the outer faces at its L corners, else the net length.
        /// </summary>
        private int GetOutLen(int p_Wall)
        {
            int len = clsPub.ToInt(GetSetOutLen(p_Wall));
            if (len > 1) return len;
            if (GetOutQ(p_Wall) != 1) return GetNetLen(p_Wall);

            int rtn = GetLen(p_Wall);
            for (int k = 0; k < 2; k++)
            {
                bool start = (k == 0);
                int kind = GetJoinKind(p_Wall, start);
                int cross = GetCross(p_Wall, start);
                if (kind == 1 || kind == 3) rtn += GetQH(cross) - GetOffset(cross);
            }
            return rtn;
        }

        /// <summary>
        /// Distance from a wall's axis to its inner face.
        /// </summary>
        private int GetOffset(int p_Wall)
        {
            string s = Pick(p_Wall, SetB2, SetH2, SetB3, SetH3);
            if (s != "") return clsPub.ToInt(s);
            return GetQH(p_Wall) / 2;
        }

        private int GetQH(int p_Wall)
        {
            return Pick(p_Wall, SetQH1, SetQH2, SetQH3, SetQH4);
        }

        private int GetOutQ(int p_Wall)
        {
            return Pick(p_Wall, OutQ1, OutQ2, OutQ3, OutQ4);
        }

        private string GetSetOutLen(int p_Wall)
        {
            return Pick(p_Wall, SetQ1_OutLen, SetQ2_OutLen, SetQ3_OutLen, SetQ4_OutLen);
        }

        private int GetByRoomSide(int p_Wall)
        {
            return Pick(p_Wall, ByRoomSide1, ByRoomSide2, ByRoomSide3, ByRoomSide4);
        }

        /// <summary>
        /// Total length (mm) of the gaps (空圈, "长度[*数量]/…") in a wall.
        /// </summary>
        private int GetSpaceLen(int p_Wall)
        {
            return clsCaleWorkNum.GetCrossLen_Int(Pick(p_Wall, Left_Space, Top_Space, Right_Space, Blow_Space));
        }

        /// <summary>
        /// Lengths that break the masonry of a wall: its gaps, and for a partition (wall 1) the
        /// columns it passes through, as "length*count/…".
        /// </summary>
        private string GetCrossStr(int p_Wall)
        {
            string rtn = Pick(p_Wall, Left_Space, Top_Space, Right_Space, Blow_Space);
            if (p_Wall == 1 && CrossZ != "")
            {
                foreach (string s in CrossZ.Split('/'))
                {
                    int[] size = GetSize(s);
                    if (size[0] <= 0) continue;
                    string one = size[0].ToString() + "*" + size[2].ToString();
                    if (rtn == "") rtn = one; else rtn = rtn + "/" + one;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Attached columns ("b*h[*数量]/…", b along the wall, h standing out of it): the sum of
        /// their depths h, or of their areas b*h (mm²).
        /// </summary>
        private int GetZSize(int p_Wall, bool p_Area)
        {
            string z = Pick(p_Wall, Left_Z, Top_Z, Right_Z, Blow_Z);
            int rtn = 0;
            if (z == "") return rtn;
            foreach (string s in z.Split('/'))
            {
                int[] size = GetSize(s);
                rtn += (p_Area ? size[0] * size[1] : size[1]) * size[2];
            }
            return rtn;
        }

        /// <summary>
        /// Reveal depth (m) of the openings in a wall, InDK_TJ with W as the wall thickness.
        /// </summary>
        private double GetDepth_DK(int p_Wall)
        {
            if (InDK_TJ == "") return 0;
            ArrayList al = new ArrayList();
            PE.Para.clsBasePara para = new PE.Para.clsBasePara();
            para.Name = "W";
            para.Value = GetQH(p_Wall).ToString();
            al.Add(para);
            return clsPub.ToDouble(clsPub.CalExpression(clsPub.GetWffsBySwapPara(al, InDK_TJ))) / 1000.0;
        }

        /// <summary>
        /// Total width (mm) of the doors "宽*高*数量" or "编号*数量", '/'-separated.
        /// </summary>
        private int GetDoorWidth(string p_DK)
        {
            int rtn = 0;
            if (p_DK == "") return rtn;
            foreach (string s in p_DK.Split('/'))
            {
                string[] temp = s.Split('*');
                if (clsPub.ToInt(s) > 0)
                {
                    rtn += clsPub.ToInt(temp[0]) * (temp.Length > 2 ? clsPub.ToInt(temp[2]) : 1);
                }
                else if (m_work != null && temp[0] != "")
                {
                    clsCakeMC mc = new clsCakeMC(m_work.SavePath, temp[0]);
                    rtn += mc.W * (temp.Length > 1 ? clsPub.ToInt(temp[1]) : 1);
                }
            }
            return rtn;
        }

        /// <summary>
        /// "b*h*数量" as {b, h, count}; the count is 1 when not given.
        /// </summary>
        private int[] GetSize(string p_str)
        {
            string[] s = p_str.Split('*');
            int[] rtn = new int[] { clsPub.ToInt(s[0]), 0, 1 };
            if (s.Length > 1) rtn[1] = clsPub.ToInt(s[1]);
            if (s.Length > 2) rtn[2] = clsPub.ToInt(s[2]);
            return rtn;
        }

        private int Pick(int p_Wall, int p_1, int p_2, int p_3, int p_4)
        {
            if (p_Wall == 1) return p_1;
            if (p_Wall == 2) return p_2;
            if (p_Wall == 3) return p_3;
            if (p_Wall == 4) return p_4;
            return 0;
        }

        private string Pick(int p_Wall, string p_1, string p_2, string p_3, string p_4)
        {
            if (p_Wall == 1) return p_1;
            if (p_Wall == 2) return p_2;
            if (p_Wall == 3) return p_3;
            if (p_Wall == 4) return p_4;
            return "";
        }

        private string Link(string p_wffs1, string p_wffs2)
        {
            if (p_wffs1 == "") return p_wffs2;
            if (p_wffs2 == "") return p_wffs1;
            return p_wffs1 + "+" + p_wffs2;
        }
        #endregion
    }
}
