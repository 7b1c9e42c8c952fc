/*
 * A dialog for choosing a style. A grid on the left lists names from a '|'-separated string, and
 * the area on the right holds a clsIcoCell editor that is rebuilt whenever the selected row
 * changes. On OK, IcoString takes the editor's ico string and SmallIcoCode takes the second '-'
 * segment of its name. DefaultRate is passed to the current editor when it is set, and again to
 * every new editor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.Component;
using C1.Win.C1FlexGrid;
using PE.Ico;
using Project;


namespace PE.Form
{
	public class frmSelectModel : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		clsIcoCell m_icoCell;
		string m_icoString="";
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;

		string m_smallIcoCode="";
		public string DefaultRate
		{
			get{return m_DefaultRate;}
			// Forwarding to the live editor makes a rate change apply without rebuilding it.
			set{m_DefaultRate=value;if(m_icoCell!=null)m_icoCell.DefaultRate=m_DefaultRate;}
		}
		public string IcoString
		{
			get{return m_icoString;}
		}
		public string SmallIcoCode
		{
			get{return m_smallIcoCode;}
			set{m_smallIcoCode=value;}
		}
		private string m_DefaultRate="二级钢";
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblback;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lbl;

		public frmSelectModel(string p_refValue,string p_Value)
		{
			InitializeComponent();
		
			m_f.Rows.Count=0;
			m_f.AllowEditing=false;

			m_f.FocusRect=FocusRectEnum.None;
			// Each '|' segment becomes one row, so "A|B" gives two rows. An empty p_refValue still
			// gives one row holding an empty name.
			string[] names=p_refValue.Split(new char[]{'|'});
			for(int i=0;i<names.Length;i++)
			{
				m_f.Rows.Count++;
				int idx=m_f.Rows.Count-1;
				m_f[idx,0]=names[i];

				if(i%2==0)
				{
					CellStyle stl=m_f.GetCellStyleDisplay(idx,0);
					stl.BackColor=Color.FromArgb(240,240,250);
					m_f.SetCellStyle(idx,0,stl);
				}
				else
				{
					CellStyle stl=m_f.GetCellStyleDisplay(idx,0);
					stl.BackColor=Color.FromArgb(240,240,220);
					m_f.SetCellStyle(idx,0,stl);

				}
			}


			if(m_f.Rows.Count>0)
			{
				string selectName=clsPub.GetStringByObject(m_f[0,0]);
				RefreshCell(selectName);
			}
			// p_Value is a full ico definition. Its Name selects the matching row, and if names
			// repeat the last match wins. The editor is then rebuilt from the full value, after
			// any rebuild the row change triggered, so its parameters are kept.
			if(p_Value!="")
			{
				PE.Ico.clsIco tmpIco=new PE.Ico.clsIco(p_Value);
				for(int i=0;i<m_f.Rows.Count;i++)
				{
					if(m_f[i,0].ToString()==tmpIco.Name)
						m_f.Row=i;
				}
				
				RefreshCell(p_Value);
			
			}
		}
		private void RefreshCell(string p_icoName)
		{
			// Only one editor control is on the form at a time; the old one is removed before the
			// new one is added.
			if(m_icoCell!=null&&this.Controls.Contains(m_icoCell.Cell))
				this.Controls.Remove(m_icoCell.Cell);

			m_icoCell=new clsIcoCell(p_icoName);
			m_icoCell.DefaultRate=DefaultRate;
			m_icoCell.EndParaEnter+=new EventHandler(IcoEndParaEnter);
			// The editor sits inside lblback with a small margin. Sending lblback to the back
			// keeps it as a grey frame behind the editor.
			m_icoCell.Cell.Height=lblback.Height-4;
			m_icoCell.Cell.Width=lblback.Width-2;
			this.Controls.Add(m_icoCell.Cell);
			m_icoCell.Cell.Left=lblback.Left;
			m_icoCell.Cell.Top=lblback.Top+2;
			lblback.SendToBack();
		}

		/// <summary>
		/// Returns the second '-' segment: "X-Y-Z" gives "Y", and a name without '-' gives "".
		/// </summary>
		private string GetSmallCode(string p_name)
		{
			
			string[] names=p_name.Split(new char[]{'-'});
			string result="";

			if(names.Length>1)
				result=names[1];
			else
				result="";
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectModel));
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.lblback = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.lbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(504, 352);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(592, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// m_f
			// 
			this.m_f.BackColor = System.Drawing.Color.LightYellow;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f.ColumnInfo = "1,0,0,0,0,75,Columns:";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.m_f.Location = new System.Drawing.Point(-2, 31);
			this.m_f.Name = "m_f";
			this.m_f.Rows.Count = 3;
			this.m_f.Rows.DefaultSize = 18;
			this.m_f.Rows.Fixed = 0;
			this.m_f.Rows.MinSize = 20;
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(195, 295);
			this.m_f.StyleInfo = resources.GetString("m_f.StyleInfo");
			this.m_f.TabIndex = 0;
			this.m_f.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_f_KeyDown);
			this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			this.m_f.Click += new System.EventHandler(this.m_f_Click);
			// 
			// lblback
			// 
			this.lblback.BackColor = System.Drawing.Color.Gray;
			this.lblback.Location = new System.Drawing.Point(200, 4);
			this.lblback.Name = "lblback";
			this.lblback.Size = new System.Drawing.Size(536, 340);
			this.lblback.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(-2, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(202, 324);
			this.button1.TabIndex = 4;
			this.button1.Text = "button1";
			// 
			// lbl
			// 
			this.lbl.Location = new System.Drawing.Point(0, 12);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(72, 16);
			this.lbl.TabIndex = 5;
			this.lbl.Text = "样式列表：";
			this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmSelectModel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(738, 383);
			this.Controls.Add(this.lbl);
			this.Controls.Add(this.m_f);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lblback);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectModel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "模型";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelectModel_KeyDown);
			this.Load += new System.EventHandler(this.frmSelectModel_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSelectModel_Load(object sender, System.EventArgs e)
		{
			// Scrolls so that a preselected row is visible when the dialog opens.
			if(m_f.Row>0)
			{
				this.m_f.TopRow = m_f.Row;
			}
			this.m_f.Focus();
		}
		
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Requires that an editor has been created, which happens only when the grid has at
			// least one row.
			m_icoString=m_icoCell.ICO.ToString();
			SmallIcoCode=GetSmallCode(m_icoCell.ICO.Name);
		}

		/// <summary>
		/// When parameter entry in the editor ends, focus moves to OK, so the next Enter confirms.
		/// </summary>
		private void IcoEndParaEnter(object sender,EventArgs e)
		{
			btnSure.Focus();
		}

		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			if(m_f.Row>=0)
			{
				// Rows with an empty name leave the current editor in place.
				string selectName=clsPub.GetStringByObject(m_f[m_f.Row,0]);
				if(selectName!="")
					RefreshCell(selectName);
			}
		}
		

		private void m_f_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{ //回车
			// Enter first tries to start parameter editing in the editor. Focus moves to OK only
			// when ActiveEditPara returns false.
			if(e.KeyCode==Keys.Return)
			{
				if(m_icoCell.ActiveEditPara()==false)
				{
					this.btnSure.Focus();
				}
			}

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			
		}

		private void frmSelectModel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Escape)
				Close();
		}




		private void m_f_Click(object sender, System.EventArgs e)
		{
		
		}

		
	}
}
