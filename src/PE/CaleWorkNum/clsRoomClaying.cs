/*
 * Produces room finishing quantities, building one package per row with wall plastering, skirting
 * and, when chosen, ceiling plastering. The constructor loads the part and takes the floor height
 * and part count. GetCakeQ turns a row into a clsCakeQ holding the room perimeter and deductions,
 * and GetWorkNumPackages reads the plastering and skirting formulas from that cake. Quota codes
 * come from the row first, and from part-level defaults when the row leaves them empty.
 */
using PE.Floor;
using PE.Work;
using Project;
using PE.WorkNum;

namespace PE.CaleWorkNum
{
    public class clsRoomClaying
    {
        //名称
        private string m_name;
        //编号
        private int m_ID;
        //顶层对象
        private PE.Work.clsWork m_work;
        //构件
        private PE.Parts.clsParts m_parts;
        //构件类型
        private string m_icoKind;
        //层高
        private int m_Hc = 0;
        //数量
        private int m_Num = 1;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_ico"></param>
        /// <param name="p_intID"></param>
        public clsRoomClaying(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            m_name = p_name;
            m_ID = p_ID;
            m_work = p_work;
            m_icoKind = p_icoKind;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            // The height of the part's floor becomes the default Hc for rows that give none in
            // GetCakeQ.
            m_Hc = m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode());
            m_Num = clsPub.ToInt(m_parts.GetParaValue("Num"));
        }

        /// <summary>
        /// 获取工程量信息
        /// </summary>
        /// <returns>返回本构件的工程量结果</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            PE.WorkNum.clsWorkNumPackages v_packages = new PE.WorkNum.clsWorkNumPackages();
            for (int k = 0; k < m_parts.Table.Rows.Count; k++)
            {
                PE.WorkNum.clsWorkNumPackage v_package = new PE.WorkNum.clsWorkNumPackage();
                string v_DE = m_parts.GetOtherParaValue(k, "Name");
                string v_Place = m_parts.GetOtherParaValue(k, "Place");
                int v_Num = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Num"));
                v_package.PartsName = v_DE;
                // The row count is multiplied by the part-level Num.
                v_package.PartsNum = v_Num * m_Num;

                PE.WorkNum.clsMatePackage v_mate = new PE.WorkNum.clsMatePackage();
                v_mate.Name = "抹灰";
                v_mate.Unit = "平方";
                v_mate.Num = v_Num;
                v_mate.DE = m_parts.GetOtherParaValue(k, "MH_DE");
                if (v_mate.DE == "") v_mate.DE = m_parts.GetParaValue("DE_MH");
                PE.WorkNum.clsMatePackage v_mate_tj = new PE.WorkNum.clsMatePackage();
                v_mate_tj.Name = "踢角板或踢角线";
                v_mate_tj.Unit = "平方/米";
                v_mate_tj.Num = v_Num;
                v_mate_tj.DE = m_parts.GetOtherParaValue(k, "TJ_DE");
                if (v_mate_tj.DE == "") v_mate_tj.DE = m_parts.GetParaValue("DE_TJ");
                PE.WorkNum.clsMatePackage v_mate_tp = new PE.WorkNum.clsMatePackage();
                v_mate_tp.Name = "天棚抹灰";
                v_mate_tp.Unit = "平方";
                v_mate_tp.Num = v_Num;
                v_mate_tp.DE = m_parts.GetOtherParaValue(k, "TP_DE");
                if (v_mate_tp.DE == "") v_mate_tp.DE = m_parts.GetParaValue("DE_TP");

                clsCakeQ v_cake = new clsCakeQ();
                v_cake = this.GetCakeQ(k);
                // Wall plastering always uses cake type 1, whatever the row's kinds say.
                int v_CakeQType = 1;

                // The plastering and skirting formulas are labelled with the row's Place; the
                // ceiling formula gets no label.
                string v_CWffs = v_Place;
                clsWffs v_Wffs = new clsWffs(v_cake.GetWffs_MH(v_CakeQType), v_CWffs);
                v_mate.AddWffs(v_Wffs);

                v_CakeQType = clsPub.ToInt(m_parts.GetOtherParaValue(k, "TJ_Kind"));
                // A TJ_Kind of 0 adds no skirting formula, yet the skirting material is still
                // added to the package below with its combined name and unit.
                if (v_CakeQType != 0)
                {
                    // A positive skirting height makes it a board measured in 平方; otherwise it is
                    // a line measured in 米.
                    if (v_cake.H_TJ > 0)
                    {
                        v_mate_tj.Name = "踢角板";
                        v_mate_tj.Unit = "平方";
                    }
                    else
                    {
                        v_mate_tj.Name = "踢角线";
                        v_mate_tj.Unit = "米";
                    }
                    v_Wffs = new clsWffs(v_cake.GetWffs_TJ(v_CakeQType), v_CWffs);
                    v_mate_tj.AddWffs(v_Wffs);
                }
                v_package.AddMatePackage(v_mate);
                v_package.AddMatePackage(v_mate_tj);

                v_CakeQType = clsPub.ToInt(m_parts.GetOtherParaValue(k, "TP_Kind"));
                // The ceiling is added only for TP_Kind 1, as L and H minus their insets, in
                // metres, e.g. L 5000, H 4000 and every inset 250 give "4.5*3.5". The result is
                // then passed with TP_T_Area to clsCaleWorkNum.GetWffs_WithT.
                if (v_CakeQType == 1)
                {
                    double x1 = clsPub.ToDouble(m_parts.GetOtherParaValue(k, "B1")) / 1000;
                    double x2 = clsPub.ToDouble(m_parts.GetOtherParaValue(k, "B2")) / 1000;
                    double y1 = clsPub.ToDouble(m_parts.GetOtherParaValue(k, "H1")) / 1000;
                    double y2 = clsPub.ToDouble(m_parts.GetOtherParaValue(k, "H2")) / 1000;
                    double x = clsPub.ToDouble(clsPub.CalExpression(m_parts.GetOtherParaValue(k, "L"))) / 1000 - x1 - x2;
                    double y = clsPub.ToDouble(clsPub.CalExpression(m_parts.GetOtherParaValue(k, "H"))) / 1000 - y1 - y2;
                    string v_wffs_tp = x.ToString() + "*" + y.ToString();
                    string v_T_S_tp = m_parts.GetOtherParaValue(k, "TP_T_Area");
                    v_wffs_tp = clsCaleWorkNum.GetWffs_WithT(v_wffs_tp, v_T_S_tp);
                    v_Wffs = new clsWffs(v_wffs_tp, "");
                    v_mate_tp.AddWffs(v_Wffs);
                    v_package.AddMatePackage(v_mate_tp);
                }
                v_packages.Add(v_package);
            }
            return v_packages;
        }


        /// <summary>
        /// Builds the cake for one row. L and H are evaluated as expressions and the B and H insets
        /// are taken off here, while the cake's own B1 to B4 are set to 0.
        /// </summary>
        private clsCakeQ GetCakeQ(int p_index)
        {
            int B1 = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "B1"));
            int B2 = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "B2"));
            int H1 = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "H1"));
            int H2 = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "H2"));
            int L = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "L")));
            int H = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "H")));

            clsCakeQ v_cake = new clsCakeQ();
            v_cake.Work = m_work;
            v_cake.B1 = 0;
            v_cake.B2 = 0;
            v_cake.B3 = 0;
            v_cake.B4 = 0;
            // Both sizes give the full perimeter, e.g. 5000 by 4000 with 250 insets give 2×4500 +
            // 2×3500 = 16000; a single size is used as one run, and with neither, L is not
            // assigned.
            if (L > 0 && H > 0)
            {
                v_cake.L = (L - B1 - B2) * 2 + (H - H1 - H2) * 2;
            }
            else
            {
                if (L > 0)
                {
                    v_cake.L = L - B1 - B2;
                }
                else if (H > 0)
                {
                    v_cake.L = H - H1 - H2;
                }
            }
            v_cake.Hc = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "Hc")));
            // A zero Hc falls back to the floor height taken in the constructor, and a zero row BH
            // likewise falls back to the part's BH.
            if (v_cake.Hc == 0) v_cake.Hc = m_Hc;
            v_cake.W = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "W"));
            v_cake.DK = m_parts.GetOtherParaValue(p_index, "DK");
            v_cake.DK_C = m_parts.GetOtherParaValue(p_index, "DK_C");
            v_cake.DK_C_H = m_parts.GetOtherParaValue(p_index, "DK_C_H");
            v_cake.T_Len = m_parts.GetOtherParaValue(p_index, "T_Len");
            v_cake.T_Area = m_parts.GetOtherParaValue(p_index, "T_Area");
            v_cake.T_DelTJ = m_parts.GetOtherParaValue(p_index, "T_DelTJ");
            v_cake.BH = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "BH"));
            if (v_cake.BH == 0) v_cake.BH = clsPub.ToInt(m_parts.GetParaValue("BH"));
            v_cake.OutQ = 0;
            v_cake.Kind_Left = 0;
            v_cake.Kind_Right = 0;
            v_cake.TJ_Kind = m_parts.GetOtherParaValue(p_index, "TJ_Kind");
            // T_Len_TJ is given the same T_Len text as the plastering.
            v_cake.T_Len_TJ = v_cake.T_Len;
            v_cake.H_TJ = clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "H_TJ"));
            v_cake.InDK_TJ = m_parts.GetParaValue("L_TJInDK");
            return v_cake;
        }

    }
}
