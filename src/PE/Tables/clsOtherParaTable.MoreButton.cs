/*
 * Handles the "more" button of a parameter grid by opening a modal editor chosen by the current
 * column's parameter and writing its result back into the grid. Each parameter is read from
 * m_parts.OtherPara at the current grid column minus one. The editors use a pair of cells: the
 * current column holds the shown value and the column to its right holds the stored string that
 * the editor reads and returns. CallRefIco handles reference-model parameters and can show an
 * image in the cell. The four J handlers pass add, delete, copy and paste straight to m_JTable.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Project;
using PE.Para;
using PE.Form;
using PE.Ico;
using PE.Format;
namespace PE.Tables
{
	public partial class clsOtherParaTable
	{
        /// <summary>
        /// Works on the grid's current row and column, so the cursor must be on a parameter's shown
        /// column when the button is clicked. Every branch ends by giving focus back to the grid,
        /// whether or not a dialog was confirmed.
        /// </summary>
        private void MoreButton_Click(object sender, EventArgs e)
        {
            // If the help view is marked visible, it is hidden before any dialog opens.
            if (clsPub.ShowHelpViewState == (int)ShowHelpView.IsVisible)//IE窗口状态设置
                clsPub.HelpView.Visible = false;
		    clsTablePara CPara =(clsTablePara)m_parts.OtherPara[m_f.Col-1];

		    if(CPara.ParaKind==ParaKind.柱箍筋图元.ToString())
		    {
			    string strGuType=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col]);
			    string IcoString=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
			    // The grid row minus its fixed rows gives the data-row index that
			    // GetOtherParaValue expects.
			    string J_B=m_parts.GetOtherParaValue(m_f.Row-m_f.Rows.Fixed,"J_B");
			    string J_H=m_parts.GetOtherParaValue(m_f.Row-m_f.Rows.Fixed,"J_H");
			    // The Num of every entry parsed from J_B is added up, so entries with Num 2 and 3
			    // give 5; J_H is counted the same way further down.
			    int J_BNum=0;
			    clsTag Tag=new clsTag(J_B);
			    for(int i=0;i<Tag.TagJList.Count;i++)
				    J_BNum+=Tag.TagJList[i].Num;
			    int J_HNum=0;
			    Tag=new clsTag(J_H);
			    for(int i=0;i<Tag.TagJList.Count;i++)
				    J_HNum+=Tag.TagJList[i].Num;
			    frmSelectGuJKind fm=new frmSelectGuJKind(CPara.RefValue,strGuType,IcoString,J_BNum,J_HNum);
			    DialogResult DlgResult = fm.ShowDialog();
				if(DlgResult==DialogResult.OK)
				{
					m_f[m_f.Row,m_f.Col]=fm.IcoName;
					m_f[m_f.Row,m_f.Col+1]=fm.IcoString;
					// Moving two columns passes over the stored-string column to the next
					// parameter's shown column.
					m_f.Col=m_f.Col+2;
				}
		    }
		    else
		    {
			    if(this.Parts.Name=="计算式")
			    {
				    if(CPara.Name=="Wffs")
				    {
					    string IcoString=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
					    frmSelectModelByClass fm=new frmSelectModelByClass(IcoString);
					    DialogResult DlgResult = fm.ShowDialog();
						if(DlgResult==DialogResult.OK)
						{
							IcoString=fm.IcoString;
							// A string over one character that starts with "@" or "#" is shown
							// without its first character, so "@abc" shows as "abc" while "@abc"
							// is kept. A lone "@" fails the length test and goes to the parsing
							// branch.
							if(IcoString.Length>1 && IcoString.Substring(0,1)=="@")
							{
								m_f[m_f.Row,m_f.Col]=IcoString.Substring(1);
								m_f[m_f.Row,m_f.Col+1]=IcoString;
							}
                            else if (IcoString.Length > 1 && IcoString.Substring(0, 1) == "#")
							{
								m_f[m_f.Row,m_f.Col]=IcoString.Substring(1);
								m_f[m_f.Row,m_f.Col+1]=IcoString;
							}
							else
							{
								clsIco SIco = new clsIco(IcoString);
								// Other strings are parsed with clsIco, and the shown value is
								// built from the parsed ParaList and Wffs.
								m_f[m_f.Row,m_f.Col]=clsPub.GetWffsBySwapPara(SIco.ParaList,SIco.Wffs);
								m_f[m_f.Row,m_f.Col+1]=IcoString;
							}
						    // After any confirmed choice, the row's result is worked out again
						    // from the new values.
						    WorkOutOneRowWffs(m_f.Row);
						}
				    }
			    }
			    else if(this.Parts.Name=="门窗表(新)")
			    {
				    if(CPara.ParaKind==ParaKind.门窗.ToString())
				    {				
					    string IcoString=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
					    string RefValue=CPara.RefValue;	
					    frmSelectModel fm=new frmSelectModel(RefValue,IcoString);
					    // DefaultRate from the work parameters is given to the dialog before it
					    // opens; CallRefIco does the same.
					    fm.DefaultRate=m_work.GetWorkParaValue("DefaultRate");
					    DialogResult DlgResult = fm.ShowDialog();
						if(DlgResult==DialogResult.OK)
						{
							m_f[m_f.Row,m_f.Col+1]=fm.IcoString;
							clsIco IIco = new clsIco(fm.IcoString);
							m_f[m_f.Row,m_f.Col]=IIco.TagValue;	
							m_f.Col=m_f.Col+2;
						}				
				    }
			    }
                else if (CPara.ParaKind.ToString() == "参考模型")
                {
                    CallRefIco();
                }
                else if (CPara.ParaKind.ToString() == "工程量调整")
                {
                    string IcoString = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 1]);
                    // An empty stored string falls back to the parameter's RefValue as the
                    // dialog's starting point; the calculation-result branch does the same.
                    if (IcoString == "")
                    {
                        IcoString = CPara.RefValue;
                    }
                    frmWorkNumTuneUp fm = new frmWorkNumTuneUp(IcoString);
                    DialogResult DlgResult = fm.ShowDialog();
                    if (DlgResult == DialogResult.OK)
                    {
                        m_f[m_f.Row, m_f.Col] = fm.TagStr;
                        m_f[m_f.Row, m_f.Col + 1] = fm.ResultStr;
                    }
                }
                else if (CPara.ParaKind.ToString() == "其他表" && CPara.RefValue == "墙体设置表")
                {
                    string SetupStr = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 1]);
                    frmSetup_QT fm = new frmSetup_QT(SetupStr);
                    fm.ShowDialog();
                    // This editor is checked through its ClickSure flag instead of the returned
                    // DialogResult.
                    if (fm.ClickSure)
                    {
                        m_f[m_f.Row, m_f.Col] = "1";
                        m_f[m_f.Row, m_f.Col + 1] = fm.SetupStr;
                    }
                }
                else if (CPara.ParaKind.ToString() == "其他表" && CPara.RefValue == "间隔墙设置表")
                {
                    string SetupStr = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 1]);
                    frmSetup_QT_Other fm = new frmSetup_QT_Other(SetupStr);
                    DialogResult DlgResult = fm.ShowDialog();
                    if (DlgResult == DialogResult.OK)
                    {
                        m_f[m_f.Row, m_f.Col] = "1";
                        m_f[m_f.Row, m_f.Col + 1] = fm.SetupStr;
                    }
                }
                else if (CPara.ParaKind.ToString() == "其他表" && CPara.RefValue == "梁计算方式")
                {
                    // Unlike the other branches, this one reads and writes only the shown column;
                    // the stored-string column is left unchanged.
                    string oldKind = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 0]);
                    frmSetupLCalcKind frm = new frmSetupLCalcKind();
                    frm.CalcKind = oldKind;
                    DialogResult DlgResult = frm.ShowDialog();
                    if (DlgResult == DialogResult.OK)
                    {
                        m_f[m_f.Row, m_f.Col] = frm.CalcKind;
                    }
                }
                else if (CPara.ParaKind.ToString() == "计算结果设置")
                {
                    string DefineStr = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 1]);
                    if (DefineStr == "") DefineStr = CPara.RefValue;
                    frmSetupCalcResult frm = new frmSetupCalcResult(DefineStr);
                    DialogResult DlgResult = frm.ShowDialog();
                    if (DlgResult == DialogResult.OK)
                    {
                        m_f[m_f.Row, m_f.Col] = frm.DefineSM;
                        m_f[m_f.Row, m_f.Col + 1] = frm.DefineStr;
                    }
                }
            }
            m_f.Focus();
        }

        /// <summary>
        /// Looks up the parameter again from the current column, so it must run while the grid is
        /// still on the column whose button was clicked.
        /// </summary>
        private void CallRefIco()
        {
            clsTablePara CPara = (clsTablePara)m_parts.OtherPara[m_f.Col - 1];

            string IcoString = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 1]);
            string RefValue = CPara.RefValue;
            frmSelectModel fm = new frmSelectModel(RefValue, IcoString);
            fm.DefaultRate = m_work.GetWorkParaValue("DefaultRate");
            DialogResult DlgResult = fm.ShowDialog();
            if (DlgResult == DialogResult.OK)
            {
                m_f[m_f.Row, m_f.Col + 1] = fm.IcoString;
                clsIco IIco = new clsIco(fm.IcoString);
                // A model with a tag shows its tag value as text. Otherwise its small image goes
                // into the cell, the row is set to the image height plus 3, and the column is
                // widened only when the image is wider.
                if (IIco.Tag != "")
                {
                    m_f[m_f.Row, m_f.Col] = IIco.TagValue;
                }
                else
                {
                    IIco.ShowSmallIco = true;
                    m_f.SetCellImage(m_f.Row, m_f.Col, IIco.Img);
                    m_f.Rows[m_f.Row].Height = IIco.Height + 3;
                    if (IIco.Width > m_f.Cols[m_f.Col].Width)
                        m_f.Cols[m_f.Col].Width = IIco.Width;
                }

                // The move to the next parameter happens only if that column exists; for example,
                // with 10 columns and the cursor on column 8 it stays put. When it moves, editing
                // starts there at once.
                if (m_f.Col + 2 < m_f.Cols.Count)
                {
                    m_f.Col = m_f.Col + 2;
                    m_f.Focus();
                    m_f.StartEditing();
                }

            }
        }

        private void OnClick_Add_J(Object sender, System.EventArgs e)
		{
			// Every J handler passes straight on to m_JTable and adds no checks of its own.
			m_JTable.AddRow();
		}
		private void OnClick_Del_J(Object sender, System.EventArgs e)
		{
			m_JTable.DelRow();
		}
		private void OnClick_Copy_J(Object sender, System.EventArgs e)
		{
			m_JTable.CopyRow();
		}
		private void OnClick_Past_J(Object sender, System.EventArgs e)
		{
			m_JTable.PastRow();
		}
	}
}
