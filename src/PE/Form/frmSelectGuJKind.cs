/*
 * Lets the user choose a stirrup style, either a named standard shape on the first tab or a custom
 * layout on the second. The constructor fills the list from a '|'-separated string of names. For
 * the "自定义" kind it loads the custom table; for any other kind it selects the matching list entry
 * and builds a parameter cell for the shape. Picking another list entry replaces the cell and
 * presets its count parameters from the shape and the counts passed in. OK stores the name and
 * string of whichever tab is active, for the caller to read through IcoName and IcoString.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.Ico;
using Project;
using PE.FormDir;

namespace PE.Form
{
	/// <summary>
	/// frmSelectGuJKind 的摘要说明。
	/// </summary>
	public class frmSelectGuJKind : ImeForm
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.ListBox m_lst;

		private Crownwood.Magic.Controls.TabControl tabKind;
		private Crownwood.Magic.Controls.TabPage tabKind_System;
		private Crownwood.Magic.Controls.TabPage tabKind_User;

		private Component.clsIcoCell  m_cell;

		private Tables.clsSingleJTable m_table;

		public string IcoName
		{
			get { return m_icoName; }
		}

		public string IcoString 
		{
			get { return m_icoString; }
		}

		private string m_icoName = "";
		private string m_icoString = "";


		/// <summary>
		/// Counts from the caller, used only as the second argument to clsPub.GetGuJIncludeNum in
		/// AutoFillPara.
		/// </summary>
		private int m_num_B = 0;
		private int m_num_H = 0;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSelectGuJKind(string p_refName, string p_kind, string p_name, int p_num_B, int p_num_H)
		{
			m_num_B = p_num_B;
			m_num_H = p_num_H;

			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();


			// Init must follow InitializeComponent, because it moves the designer-built m_lst into
			// the first tab page and sizes the tabs from the form's finished size.
			Init();

			foreach(string s in p_refName.Split('|'))
			{
				m_lst.Items.Add(s);
			}


			// Even for a custom layout a cell is still built with a fixed shape name, because
			// btnSure_Click, m_lst_KeyDown and m_lst_SelectedIndexChanged all use m_cell.
			if(p_kind == "自定义")
			{
				m_table.LoadJ(p_name);
				tabKind.SelectedTab = tabKind_User;

				p_name = "双支箍";
				
				AddCell(p_name);
			}
			else
			{
				// Split always yields at least one element, so Items[0] exists even when p_refName
				// is empty.
				if(p_name == "")p_name = m_lst.Items[0].ToString();
				clsIco ico = new clsIco(p_name);

				for(int i = 0 ; i < m_lst.Items.Count ; i++)
				{
					if(m_lst.GetItemText(m_lst.Items[i]) == ico.Name)
					{
						// The handler is detached here because it removes m_cell.Cell, and m_cell
						// is only created afterwards by AddCell. Detaching also keeps the cell
						// built from the full p_name rather than from the bare list entry.
						m_lst.SelectedIndexChanged -= new EventHandler(m_lst_SelectedIndexChanged);
						m_lst.SelectedItem = m_lst.Items[i];
						m_lst.SelectedIndexChanged += new EventHandler(m_lst_SelectedIndexChanged);
						break;
					}
				}

				AddCell(p_name);
			}

			
		}

		private void Init()
		{
			tabKind = new Crownwood.Magic.Controls.TabControl();
			tabKind_System = new Crownwood.Magic.Controls.TabPage();
			tabKind_User = new Crownwood.Magic.Controls.TabPage();
			tabKind.SuspendLayout();
			// 
			// tabKind
			// 
			tabKind.IDEPixelArea = true;
			tabKind.Location = new System.Drawing.Point(0, 0);
			tabKind.Name = "tabKind";
			tabKind.PositionTop = true;
			tabKind.SelectedIndex = 0;
			tabKind.SelectedTab = this.tabKind_System;
			tabKind.TabIndex = 0;
			this.Left = 0;
			this.Top = 0;
			tabKind.Width = this.Width ;
			// Leaves the bottom 60 pixels of the form for the OK and Cancel buttons.
			tabKind.Height = this.Height - 60;

			this.tabKind.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
																					  this.tabKind_System,
																					  this.tabKind_User});

			// 
			// tabKind_System
			// 
			tabKind_System.Location = new System.Drawing.Point(0, 25);
			tabKind_System.Name = "tabKind_Tag";
			tabKind_System.Size = new System.Drawing.Size(this.tabKind.Width, this.tabKind.Height- 20);
			tabKind_System.TabIndex = 1;
			tabKind_System.Title = "常用箍筋样式";

				
			// 
			// tabKind_User
			// 
			tabKind_User.Location = new System.Drawing.Point(0, 25);
			tabKind_User.Name = "tabKind_GangJ";
			tabKind_User.Selected = false;
			tabKind_User.Size = new System.Drawing.Size(this.tabKind.Width, this.tabKind.Height- 20);
			tabKind_User.TabIndex = 2;
			tabKind_User.Title = "自定义";


			// Adding m_lst to the tab page moves it out of the form's own control collection.
			this.tabKind_System.Controls.Add(m_lst);

			m_lst.Height = this.tabKind_System.Height;

			m_table = new PE.Tables.clsSingleJTable("",Project.enumSingleJTableKind.自定义箍筋);
			m_table.Table.Dock = DockStyle.Fill;
			this.tabKind_User.Controls.Add(m_table.Table);
	

			this.Controls.Add(tabKind);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectGuJKind));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.m_lst = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(66, 22);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(320, 304);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(66, 22);
			this.btnSure.TabIndex = 6;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// m_lst
			// 
			this.m_lst.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lst.ItemHeight = 12;
			this.m_lst.Location = new System.Drawing.Point(0, 0);
			this.m_lst.Name = "m_lst";
			this.m_lst.Size = new System.Drawing.Size(144, 252);
			this.m_lst.TabIndex = 4;
			this.m_lst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lst_KeyDown);
			this.m_lst.SelectedIndexChanged += new System.EventHandler(this.m_lst_SelectedIndexChanged);
			// 
			// frmSelectGuJKind
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(482, 335);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_lst);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectGuJKind";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "选择箍筋类型";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelectGuJKind_KeyDown);
			this.Load += new System.EventHandler(this.frmSelectGuJKind_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a fresh cell to the right of the list with a 5-pixel gap. Callers replacing a
		/// cell must remove the old one from the tab first, as m_lst_SelectedIndexChanged does.
		/// </summary>
		private void AddCell(string p_name)
		{
			m_cell = new PE.Component.clsIcoCell(p_name);
			this.tabKind_System.Controls.Add(m_cell.Cell);
			m_cell.Cell.Left = m_lst.Left + m_lst.Width + 5;
			m_cell.Cell.Top = 0;
			m_cell.Cell.Height = m_lst.Height;
			m_cell.Cell.Width = this.Width - m_lst.Width - 15;
			m_cell.State = IcoState.输入;
			m_cell.EndParaEnter += new EventHandler(IcoEndParaEnter);
		}

		/// <summary>
		/// Picks a base count along B and along H from the shape name, then passes each through
		/// clsPub.GetGuJIncludeNum with m_num_B or m_num_H. Unlisted names keep 2 and 2. For
		/// example "6x5" gives 6 along B and 4 along H, and "类型5" gives 4 and 4.
		/// </summary>
		private void AutoFillPara()
		{
			int n_b_B = 2;
			int n_b_H = 2;

			int n_b1_B = 2;
			int n_b1_H = 2;
			int n_b2_B = 2;
			int n_b2_H = 2;
			int n_b3_B = 2;
			int n_b3_H = 2;


			if(m_cell.ICO.Name == "3x4" ||
				m_cell.ICO.Name == "4x3" ||
				m_cell.ICO.Name == "4x4" ||
				m_cell.ICO.Name == "4x5" ||
				m_cell.ICO.Name == "5x4" ||
				m_cell.ICO.Name == "5x5"	)
			{
				n_b_B = 4;
				n_b_H = 4;
			}
			else if(m_cell.ICO.Name == "5x6"	)
			{
				n_b_B = 4;
				n_b_H = 6;
			}
			else if(m_cell.ICO.Name == "6x5"	)
			{
				n_b_B = 6;
				n_b_H = 4;
			}
			else if(m_cell.ICO.Name == "6x6" ||
				m_cell.ICO.Name == "6x7" ||
				m_cell.ICO.Name == "7x7"	)
			{
				n_b_B = 6;
				n_b_H = 6;
			}
			else if(m_cell.ICO.Name == "7x8"	)
			{
				n_b_B = 6;
				n_b_H = 8;
			}
			else if(m_cell.ICO.Name == "8x7")
			{
				n_b_B = 8;
				n_b_H = 6;
			}
			else if(m_cell.ICO.Name == "8x8"	)
			{
				n_b_B = 8;
				n_b_H = 8;
			}
			else if(m_cell.ICO.Name == "类型4" ||
				m_cell.ICO.Name == "类型5" ||
				m_cell.ICO.Name == "类型6")
			{
				n_b_B = 4;
				n_b_H = 4;
			}                 

			n_b1_B = clsPub.GetGuJIncludeNum(n_b_B , m_num_B);
			n_b2_B = n_b1_B;
			n_b3_B = n_b1_B;

			n_b1_H = clsPub.GetGuJIncludeNum(n_b_H , m_num_H);
			n_b2_H = n_b1_H ;
			n_b3_H = n_b1_H ;


			// The parameters are matched by name, and any others are left as they are. All B-side
			// parameters get the same value, and so do all H-side ones.
			for(int i = 0 ; i < m_cell.ICO.ParaList.Count; i++)
			{
				PE.Para.clsBasePara para = (PE.Para.clsBasePara)m_cell.ICO.ParaList[i];
				if(para.Name == "n_b")para.Value = n_b1_B.ToString();
				else if(para.Name == "n_b1")para.Value = n_b1_B.ToString();
				else if(para.Name == "n_b2")para.Value = n_b2_B.ToString();
				else if(para.Name == "n_b3")para.Value = n_b3_B.ToString();
				else if(para.Name == "n_h")para.Value = n_b1_H.ToString();
				else if(para.Name == "n_h1")para.Value = n_b1_H.ToString();
				else if(para.Name == "n_h2")para.Value = n_b2_H.ToString();
				else if(para.Name == "n_h3")para.Value = n_b3_H.ToString();
			}
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The custom branch returns "自定义", the same kind string the constructor checks, so the
			// result can be passed back in to reopen the table.
			if(tabKind.SelectedTab.Equals(tabKind_System))
			{
				m_icoName = m_cell.ICO.Name;
				m_icoString = m_cell.ICO.ToString();
			}
			else
			{
				m_icoName = "自定义";
				m_icoString = m_table.ToString();
			}

		}

		private void m_lst_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string v_name = m_lst.Items[m_lst.SelectedIndex].ToString();
			// Removes the old cell before AddCell places the new one in the same spot.
			this.tabKind_System.Controls.Remove(m_cell.Cell);
			AddCell(v_name);
			AutoFillPara();
		}

		private void frmSelectGuJKind_Load(object sender, System.EventArgs e)
		{
		
		}

		private void m_lst_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				// Return moves editing into the cell's parameters; when the cell reports nothing
				// to edit, focus goes to OK.
				if(m_cell.ActiveEditPara())
				{

				}
				else
					btnSure.Focus();
			}
		}

		private void IcoEndParaEnter(object sender, EventArgs e)
		{
			btnSure.Focus();
		}

		private void frmSelectGuJKind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set, so Escape reaches this handler whichever control has focus.
			if(e.KeyCode == Keys.Escape)
				this.Close();
		}
	}
}
