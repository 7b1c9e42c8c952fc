using System;
using System.IO;
using PE.WorkNum;
using Xunit;

namespace PE.Tests.Calc
{
    // The quantity tables of 015 as frmMain.GetCalePackage calls them: new X(name, kind, id, work).GetWorkNumPackages(),
    // the part read from System\Parts\<kind>.xml (its defaults) and the saved <id>.xml, one ParaArray per column.
    public class QuantityTests
    {
        // Saves part p_id of kind p_kind: p_cols names the columns, each row gives its cells split by ';'.
        static PE.Work.clsWork Save(string p_kind, int p_id, string p_cols, params string[] p_rows)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            string[] cols = p_cols.Split(',');
            string xml = "<Parts Name=\"" + p_kind + "\" ParentDirTag=\"\" MaxRowID=\"" + p_rows.Length + "\"><Ico/>";
            for (int c = 0; c < cols.Length; c++)
            {
                xml += "<ParaArray Name=\"" + cols[c] + "\" Value=\"\" Width=\"0\">";
                foreach (string r in p_rows) xml += "<Para Value=\"" + r.Split(';')[c] + "\"/>";
                xml += "</ParaArray>";
            }
            File.WriteAllText(save + p_id + ".xml", xml + "</Parts>");
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            return w;
        }

        // The quantity of the material whose name starts with p_name (NaN when there is none).
        static double Qty(clsWorkNumPackage p_pack, string p_name)
        {
            for (int i = 0; i < p_pack.MateCount; i++)
            {
                clsMatePackage mp = p_pack.GetMatePackage(i);
                if (!mp.Name.StartsWith(p_name)) continue;
                mp.CaleWorkNum();
                return mp.WorkNum;
            }
            return double.NaN;
        }

        const string RoomCols = "Name,Num,X,Y,Setup_Str,TJ_Height,Del_TJ,Ways_MH,Ways_MH_Out,Ways_TJ,Ways_DM,Ways_KL,Ways_TM,Ways_TS,T_Str";
        // Four 240 walls (axis to inner face 120), the bottom wall (4) with a door 900*2100.
        const string Walls = "####240#######|####240#######|####240#######|900*2100####240#######";

        static clsWorkNumPackages Rooms(params string[] p_rows)
        {
            PE.Work.clsWork w = Save("砌筑、抹灰、地面、天棚综合计算表", 5, RoomCols, p_rows);
            clsWorkNumPackages packs = new PE.CaleWorkNum.clsRooms("房间", "砌筑、抹灰、地面、天棚综合计算表", 5, w).GetWorkNumPackages();
            Directory.Delete(w.SavePath, true);
            return packs;
        }

        [Fact]
        public void Room_PlasterSkirtingFloorCeiling()
        {
            // Part defaults: storey 3000, slab 120, so the clear height is 2.88; net room 3.36 x 4.56, girth 15.84.
            clsWorkNumPackages packs = Rooms("客厅;2;3600;4800;" + Walls + ";150;;1;;1;1;1;1;1;");
            Assert.Equal(1, packs.Count);
            Assert.Equal("客厅", packs[0].PartsName);
            Assert.Equal(2, packs[0].PartsNum);
            // 15.84*2.88 - 0.9*2.1 = 43.729
            Assert.Equal(43.729, Qty(packs[0], "墙内抹灰 混合砂浆内墙面"));
            // (15.84 - 0.9)*0.15: the door cut only to the skirting height
            Assert.Equal(2.241, Qty(packs[0], "踢脚板 水泥砂浆踢脚"));
            Assert.Equal(15.322, Qty(packs[0], "地面 水泥砂浆地面"));
            Assert.Equal(15.322, Qty(packs[0], "天棚抹灰 混合砂浆顶棚"));
            Assert.Equal(15.322, Qty(packs[0], "天棚饰面"));
            // Tiles: the floor, no reveal depth set, so nothing for the door opening.
            Assert.Equal(15.322, Qty(packs[0], "地面块料"));
        }

        [Fact]
        public void Room_SkirtingTakenOffPlaster_SkirtingLine_Adjustment()
        {
            // Del_TJ 1: the plaster loses the skirting board 2.241; T_Str adds "MH|name|formulas" (◇ between).
            clsWorkNumPackages packs = Rooms("卧室;1;3600;4800;" + Walls + ";150;1;1;;1;;;;;MH|调整|1.5◇-0.5,DM|x|9");
            Assert.Equal(43.729 - 2.241 + 1, Qty(packs[0], "墙内抹灰"), 3);
            // No floor way: no floor package, so the DM entry of T_Str goes nowhere.
            Assert.True(double.IsNaN(Qty(packs[0], "地面")));
            // No skirting height: a skirting line in metres, 15.84 less the door.
            packs = Rooms("卧室;1;3600;4800;" + Walls + ";;;;;1;;;;;");
            Assert.Equal(14.94, Qty(packs[0], "踢脚线 水泥砂浆踢脚"));
        }

        [Fact]
        public void Room_Masonry_OuterWallPlaster()
        {
            // Masonry way 1 on every wall, the left wall outer. The outer wall runs on to the axes (4.8), the walls
            // meeting it stop at its inner face (3.6-0.12), the right wall between the inner faces (4.56).
            clsWorkNumPackages packs = Rooms("客厅;1;3600;4800;####240##1#1####|####240##1#####|####240##1#####|" +
                "900*2100####240##1#####;;;;1;;;;;;");
            // (4.8+3.48+4.56+3.48)*2.88*0.24 - 0.24*0.9*2.1 = 10.827
            Assert.Equal(10.827, Qty(packs[0], "砌筑 M5混合砂浆砖墙"));
            Assert.Equal(4, packs[0].GetMatePackage(0).WffsCount);
            // Outside of the outer wall, its axis length over the whole storey: 4.8*3
            Assert.Equal(14.4, Qty(packs[0], "墙外抹灰"));
        }

        [Fact]
        public void Area_RowsSummedPerName_Openings()
        {
            PE.Work.clsWork w = Save("面积表", 7, "Name,Num,DE,L,W,K_L,K_W,K_Num",
                "楼面;1;1-1;6000;4000;1000;500;2", ";;;2000;1500;;;", "阳台;2;;3000;1200;;;", "井;1;;2000;2000;600;;1");
            clsWorkNumPackages packs = new PE.CaleWorkNum.clsArea("面积", "面积表", 7, w).GetWorkNumPackages();
            Directory.Delete(w.SavePath, true);
            Assert.Equal(3, packs.Count);
            // 6*4 - 1*0.5*2 + 2*1.5 = 26
            Assert.Equal("楼面 ", packs[0].PartsName);
            Assert.Equal("1-1", packs[0].GetMatePackage(0).DE);
            Assert.Equal(26, Qty(packs[0], "面积"));
            Assert.Equal(2, packs[1].PartsNum);
            Assert.Equal(3.6, Qty(packs[1], "面积"));
            // A length alone is a round opening of that diameter: 4 - 3.14*0.3*0.3 = 3.717
            Assert.Equal(3.717, Qty(packs[2], "面积"));
        }

        [Fact]
        public void Formula_Parameters_RowsAndReferences()
        {
            PE.Work.clsWork w = Save("计算式", 8, "DE,Name,Unit,Num,Wffs",
                "1-1;平整场地;平方;;L=12", ";;;;L*8.5", ";;;;2*3", "1-2;回填土;立方;2;D(1-1)*0.3", ";说明行;;;1+1");
            clsWorkNumPackages packs = new PE.CaleWorkNum.Wffs.clsWffs("计算", "计算式", 8, w).GetWorkNumPackages();
            Directory.Delete(w.SavePath, true);
            Assert.Equal(2, packs.Count);
            // L=12 defines L and adds nothing: 12*8.5 + 2*3 = 108
            Assert.Equal("1-1", packs[0].PartsName);
            Assert.Equal(1, packs[0].PartsNum);
            Assert.Equal(108, Qty(packs[0], "平整场地"));
            // D(1-1) is row 1-1's quantity: 108*0.3; a named row without a code is left out
            Assert.Equal(2, packs[1].PartsNum);
            Assert.Equal(32.4, Qty(packs[1], "回填土"));
        }

        // A reference typed without its closing bracket is left as it is: the calculation ends.
        [Fact]
        public void Formula_UnclosedReference_CalculationEnds()
        {
            PE.Work.clsWork w = Save("计算式", 8, "DE,Name,Unit,Num,Wffs", "1-1;平整场地;平方;;2*3", "1-2;回填土;立方;;D(1-1*0.3");
            System.Threading.Tasks.Task<clsWorkNumPackages> t = System.Threading.Tasks.Task.Run(
                () => new PE.CaleWorkNum.Wffs.clsWffs("计算", "计算式", 8, w).GetWorkNumPackages());
            Assert.True(t.Wait(30000));
            Assert.Equal(2, t.Result.Count);
            Directory.Delete(w.SavePath, true);
        }

        [Fact]
        public void Formula_ShownWithParameterValueAndName()
        {
            PE.Work.clsWork w = Save("计算式", 9, "DE,Name,Unit,Num,Wffs", "1-1;平整场地;平方;;L=12", ";;;;20*L");
            clsWorkNumPackages packs = new PE.CaleWorkNum.Wffs.clsWffs("计算", "计算式", 9, w).GetWorkNumPackages();
            Directory.Delete(w.SavePath, true);
            Assert.Equal("20*12[L]", packs[0].GetMatePackage(0).GetWffs(1).Wffs_User);
        }

        [Fact]
        public void DoorWindow_CountsOpenings()
        {
            PE.Work.clsWork w = Save("门窗表(新)", 10, "Code,Num,Size,DE,SM,NoCale",
                "M1;3;900*2100;7-1;木门;", "C1;4;1500*1500;;塑钢窗;", "锁;3;;;门锁;", "洞;2;600*600;;预留洞;1");
            clsWorkNumPackages packs = new PE.CaleWorkNum.clsMC("门窗", "门窗表(新)", 10, w).GetWorkNumPackages();
            Directory.Delete(w.SavePath, true);
            // NoCale rows are left out; a row without a size counts its pieces.
            Assert.Equal(3, packs.Count);
            Assert.Equal(7, packs[0].PartsNum + packs[1].PartsNum);
            Assert.Equal(1.89, Qty(packs[0], "木门"));
            Assert.Equal(2.25, Qty(packs[1], "塑钢窗"));
            // C1 has no code of its own: it takes 7-1 from the row above.
            Assert.Equal("7-1", packs[1].GetMatePackage(0).DE);
            Assert.Equal(1, packs[2].PartsNum);
            Assert.Equal(3, Qty(packs[2], "门锁"));

            // The old layout: one package per code, its materials by the group's first size.
            w = Save("门窗表", 11, "Code,Num,Name,Size_W,Size_H", "M2;5;木门;1000;2100", ";;门锁;;");
            packs = new PE.CaleWorkNum.clsMC("门窗", "门窗表", 11, w).GetWorkNumPackages();
            Directory.Delete(w.SavePath, true);
            Assert.Equal(1, packs.Count);
            Assert.Equal(5, packs[0].PartsNum);
            Assert.Equal(2, packs[0].MateCount);
            Assert.Equal(2.1, Qty(packs[0], "门锁"));
        }
    }
}
