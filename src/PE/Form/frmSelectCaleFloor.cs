/*
 * Dialog showing every floor of the given collection as a check box. On 确定 it turns the checked
 * floors into the list of floor codes to calculate. The caller reads SelectedFloorArray after an
 * OK result. A cancelled dialog leaves it as the empty list it starts with.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 按楼层计算：选择参与计算的楼层
	/// </summary>
	public class frmSelectCaleFloor : PE.FormDir.ImeForm
	{
		private PE.Floor.clsFloors m_floors;
		private ArrayList m_selectedFloorArray = new ArrayList();
		private System.Windows.Forms.CheckedListBox lst;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmSelectCaleFloor(PE.Floor.clsFloors p_floors)
		{
			// The list box exists only after InitializeComponent, so the loop that fills it must
			// come after that call.
			m_floors = p_floors;
			InitializeComponent();
			// Items are the floor names in collection order, so list index i matches floor i.
			for(int i=0;i<m_floors.Count;i++)
			{
				lst.Items.Add(m_floors[i].Name);
			}
		}

		/// <summary>
		/// The floor codes chosen, in list order. A floor named "2,3,4" gives its whole name and
		/// then "2", "3" and "4": parts carry the whole name as floor code, while bars split by
		/// floor (walls) carry a single name.
		/// </summary>
		public ArrayList SelectedFloorArray
		{
			get{return m_selectedFloorArray;}
		}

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
		private void InitializeComponent()
		{
			this.lst = new System.Windows.Forms.CheckedListBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lst
			// 
			this.lst.CheckOnClick = true;
			this.lst.Location = new System.Drawing.Point(8, 8);
			this.lst.Name = "lst";
			this.lst.Size = new System.Drawing.Size(232, 244);
			this.lst.TabIndex = 0;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(88, 262);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(168, 262);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// frmSelectCaleFloor
			// 
			this.AcceptButton = this.btnSure;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(248, 294);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lst);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectCaleFloor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "按楼层计算";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt on each click, so nothing from an earlier click is kept.
			m_selectedFloorArray = new ArrayList();
			for(int i=0;i<lst.Items.Count;i++)
			{
				if(!lst.GetItemChecked(i)) continue;
				string name = (string)lst.Items[i];
				m_selectedFloorArray.Add(name);
				string[] names = name.Split(',');
				// A name without a comma is added once only. Nothing removes repeats, so checking
				// both "1" and "1,2" gives "1" twice.
				if(names.Length > 1)
					m_selectedFloorArray.AddRange(names);
			}
		}
	}
}
