/*
 * Opens a selection or input dialog when a cell button is clicked in a part's grid of other
 * parameters. The dialog is chosen by the name or kind of the parameter behind the clicked column.
 * On OK, most branches write a chosen name or value into the clicked cell and an encoded string
 * into the cell to its right, then move the current column past that pair. Model picks may instead
 * draw a small image and resize the row and column. For wall-limb and special-column parts, model
 * picks also fill six further cells with derived areas and lengths.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using PE.Parts;
using PE.Para;
using PE.Ico;
using PE.Form;
using PE.ViewCell;
using PE.Format;
using PE.Work;
using PE.ViewB;

namespace PE.Tables
{
    /// <summary>
    /// 构件其他属性表类
    /// </summary>
    public partial class clsOtherParaTable
    {
        private void m_f_CellButtonClick(object sender, RowColEventArgs e)
        {
            // The help view is hidden before any dialog opens, but only when ShowHelpViewState is
            // 1.
            if (Project.clsPub.ShowHelpViewState == 1)
                Project.clsPub.HelpView.Visible = false;
            // Grid columns are offset by one from the parameter list, so grid column 1 maps to
            // OtherPara[0] and column 4 to OtherPara[3].
            clsTablePara tablePara = (clsTablePara)m_parts.OtherPara[m_f.Col-1];
            if (tablePara.Name == "Kind_GuJ")
            {//箍筋类型
                string s_Value=Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col]);
                string gj_ziling = Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col + 1]);
                // Subtracting Rows.Fixed turns the grid row into a data row index; with one fixed
                // row, grid row 3 reads data row 2.
                string s_J_B=m_parts.GetOtherParaValue(m_f.Row-m_f.Rows.Fixed,"J_B");
                string s_J_H=m_parts.GetOtherParaValue(m_f.Row-m_f.Rows.Fixed,"J_H");
                clsTag tag;
                // The counts held in the J_B and J_H tags become the width and height passed to
                // the stirrup dialog.
                tag = new clsTag(s_J_B);
                int i_w=tag.TagJ.Num;
                tag = new clsTag(s_J_H);
                int i_h=tag.TagJ.Num;

                frmSelectGuJKind frm = new frmSelectGuJKind(tablePara.RefValue, s_Value, gj_ziling, i_w, i_h);
                DialogResult dr = frm.ShowDialog();
                if(dr==DialogResult.OK)
                {
                    m_f[m_f.Row,m_f.Col] = frm.IcoName;
                    m_f[m_f.Row,m_f.Col+1] = frm.IcoString;
                    // Jumps two columns, past the name cell and its string cell, so editing
                    // resumes at the following parameter.
                    this.m_f.Col = this.m_f.Col + 2;
                }
            }
            else if (tablePara.ParaKind == "图元")
            {
                string s_Icostring = Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
                frmSelectIcoByName frm = new frmSelectIcoByName(tablePara.RefValue, s_Icostring);
                DialogResult dr = frm.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    m_f[m_f.Row,m_f.Col] = frm.IcoName;
                    m_f[m_f.Row,m_f.Col+1] = frm.IcoString;
                    // The move happens only while Col+2 is below Cols.Count-1; with 10 columns and
                    // Col at 7, 9 < 9 fails and the cursor stays put.
                    if (m_f.Col+2 < m_f.Cols.Count-1)
                        this.m_f.Col = this.m_f.Col + 2;
                }

            }
            else if (tablePara.ParaKind == "表格")
            {
                frmTableInput frm = new frmTableInput(tablePara.RefValue);
                frm.InputString = Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col]);
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    m_f[m_f.Row,m_f.Col] = frm.InputString;
                    // Table input fills a single cell, so the cursor advances by one, under the
                    // same kind of bound as the icon branch.
                    if (m_f.Col+1 < m_f.Cols.Count-1)
                        this.m_f.Col = this.m_f.Col + 1;
                    this.m_f.Focus();
                }
            }
            else if (tablePara.ParaKind == "模型")
            {
                string s_value=Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
                string s_fenlei=tablePara.RefValue;
                // For the two whole-slab part names, the model category comes from GetBModelString
                // instead of the parameter's RefValue.
                if (m_parts.Name == "整体楼板" || m_parts.Name == "整体楼板(单筋法)")
                    s_fenlei = Project.clsPub.GetBModelString();
                frmSelectModel frm = new frmSelectModel(s_fenlei, s_value);
                frm.DefaultRate = m_work.GetWorkParaValue("DefaultRate");
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    if (m_parts.Name == "整体楼板" || m_parts.Name == "整体楼板(单筋法)")
                    {
                        // For whole-slab parts, the small icon code is also written into the
                        // column to the left of the clicked cell.
                        m_f[m_f.Row, m_f.Col - 1] = frm.SmallIcoCode;
                    }
                    m_f[m_f.Row,m_f.Col+1] = frm.IcoString;
                    clsIco ico = new clsIco(frm.IcoString);
                    // When the icon carries a tag, the cell shows the tag's value as text.
                    // Otherwise the small image is drawn, the row is set to the image height plus
                    // 3, and the column is widened only if it is narrower than the image.
                    if(ico.Tag!="")
                    {
                        m_f[m_f.Row,m_f.Col]= ico.TagValue;
                    }
                    else
                    {
                        //增加小图显示
                        ico.ShowSmallIco = true;
                        this.m_f.SetCellImage(this.m_f.Row,this.m_f.Col,ico.Img);
                        this.m_f.Rows[this.m_f.Row].Height=ico.Height+3;
                        if(ico.Width>this.m_f.Cols[this.m_f.Col].Width)
                            this.m_f.Cols[this.m_f.Col].Width=ico.Width;
                    }
                    //名字是墙肢或异型柱，自动填入墙肢面积等信息
                    if ((m_parts.Name == "墙肢" || m_parts.Name == "异型柱" || m_parts.Name == "异型柱(非平法)" || m_parts.Name == "异型柱连输" || m_parts.Name == "非平法异型柱连输") && tablePara.Name == "JM_Kind")
                    {//墙肢面积、异型柱长边面积
                        // These writes assume a fixed layout of six columns after the JM_Kind
                        // pair. The two areas use selector 0 and 1, followed by a length, an
                        // emptied foundation-depth cell, and two JSJ lengths with selector 0 and
                        // 1. Afterwards the cursor jumps 8 columns, to just past that block.
                        m_f[m_f.Row, m_f.Col + 2] = Project.clsModel.GetWffs_Area_QZ(frm.IcoString, 0);
                        m_f[m_f.Row, m_f.Col + 3] = Project.clsModel.GetWffs_Area_QZ(frm.IcoString, 1);
                        m_f[m_f.Row, m_f.Col + 4] = Project.clsModel.GetWffs_Len_QZ(frm.IcoString);
                        m_f[m_f.Row, m_f.Col + 5] = "";//基础埋深

                        m_f[m_f.Row, m_f.Col + 6] = Project.clsModel.GetWffs_Len_JSJ_QZ(frm.IcoString, 0);
                        m_f[m_f.Row, m_f.Col + 7] = Project.clsModel.GetWffs_Len_JSJ_QZ(frm.IcoString, 1);

                        this.m_f.Col = this.m_f.Col + 8;
                    }
                    else
                    {
                        // Ordinary model picks move two columns and refocus the grid, but only
                        // when Col+2 is below Cols.Count-1.
                        if (m_f.Col+2 < m_f.Cols.Count-1)
                        {
                            this.m_f.Col = this.m_f.Col + 2;
                            this.m_f.Focus();
                        }
                    }
                }
            }
            else if (tablePara.ParaKind == "节点模型")
            {
                string s_value = Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
                string s_fenlei = tablePara.RefValue;
                frmSelectModelByNode frm = new frmSelectModelByNode(s_fenlei, s_value);
                frm.DefaultRate = m_work.GetWorkParaValue("DefaultRate");
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    m_f[m_f.Row,m_f.Col+1] = frm.IcoString;
                    clsIco ico = new clsIco(frm.IcoString);
                    if (ico.Tag != "")
                    {//是符号
                        m_f[m_f.Row,m_f.Col] = ico.TagValue;
                    }
                    else
                    {
                        //增加小图显示
                        ico.ShowSmallIco = true;
                        this.m_f.SetCellImage(this.m_f.Row,this.m_f.Col,ico.Img);
                        this.m_f.Rows[this.m_f.Row].Height=ico.Height+3;
                        if(ico.Width>this.m_f.Cols[this.m_f.Col].Width)
                            this.m_f.Cols[this.m_f.Col].Width=ico.Width;
                    }

                    // The limit here is Cols.Count rather than Cols.Count-1, so the cursor may
                    // land on the last column.
                    if (m_f.Col+2 < m_f.Cols.Count)
                    {
                        this.m_f.Col = this.m_f.Col + 2;
                    }
                }
            }
            else if (tablePara.ParaKind == "异型柱截面")
            {
                // The current section definition string is read from the cell to the right, and
                // the edited string is written back there on OK.
                frmDefineSection frm=new frmDefineSection(Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]));
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string s_info = frm.DefineString;
                    m_f[m_f.Row,m_f.Col+1] = s_info;
                    clsSection section=new clsSection(s_info);
                    // The clicked cell displays the section image built from the new definition
                    // string instead of text.
                    m_f.SetCellImage(m_f.Row,m_f.Col,section.Img);
                }
                // The dialog is disposed whatever result it returned.
                frm.Dispose();
                frm= null;
            }
            else if (tablePara.ParaKind == Project.ParaKind.表格制图.ToString())
            {
                //筏板的表格制图 正负箍筋/钢筋，要不要一张型号
                if (tablePara.RefValue == "筏板")
                {
                    // The usage value is read from the row's last grid column and converted with
                    // ToInt.
                    int i_Yongze = Project.clsPub.ToInt(Project.clsPub.GetStringByObject(m_f[m_f.Row, m_f.Cols.Count - 1]));

                    int x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                    // Scans the parameter list for the indexes of the four reinforcement
                    // parameters. Any name that is not found leaves its index at 0, so that value
                    // is then read from grid column 1.
                    for (int i = 0; i < m_parts.OtherPara.Count; i++)
                    {
                        clsTablePara p = (clsTablePara)m_parts.OtherPara[i];
                        if (p.Name == "J_X1")
                            x1 = i;
                        else if (p.Name == "J_X2")
                            x2 = i;
                        else if (p.Name == "J_Y1")
                            y1 = i;
                        else if (p.Name == "J_Y2")
                            y2 = i;
                    }

                    frmDefineB frm = new frmDefineB(this.Parts.ID, i_Yongze, this.Parts.Work);
                    // Adding one converts each parameter index into its grid column, following the
                    // same offset used for the clicked cell.
                    frm.J_X_Up = Project.clsPub.GetStringByObject(m_f[m_f.Row, x1 + 1]);
                    frm.J_X_Down = Project.clsPub.GetStringByObject(m_f[m_f.Row, x2 + 1]);
                    frm.J_Y_Up = Project.clsPub.GetStringByObject(m_f[m_f.Row, y1 + 1]);
                    frm.J_Y_Down = Project.clsPub.GetStringByObject(m_f[m_f.Row, y2 + 1]);
                    frm.BHC = m_parts.GetBHC();

                    // The dialog result is not checked, and nothing is written back to the grid in
                    // this branch.
                    frm.ShowDialog();
                    frm.Dispose();
                    frm = null;
                }
            }

        }

    }
}
