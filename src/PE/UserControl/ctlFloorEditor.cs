/*
 * Shows a floor list in a three-column grid and builds a new clsFloors from it on request.
 * LoadFloors fills the grid and remembers the bottom level. GetFloors reads the rows in order
 * through clsFloors.AddFloor and carries that level over unchanged. The Add, Insert and Delete
 * buttons edit rows; new rows are named through CreatNewFloor on a list built from the current
 * grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.UserControl
{
	/// <summary>
	/// 楼层表：楼层名称、相同层数、层高(米)。第一行为最下层。
	/// 名称可为以','分隔的多个相同楼层，如"2,3,4"。
	/// </summary>
	public class ctlFloorEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Users cannot add or delete rows directly, because both are turned off in
		/// InitializeComponent. Rows change only through LoadFloors and the three buttons.
		/// </summary>
		private System.Windows.Forms.DataGridView m_f;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSameCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFloorHeight;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnDel;
		/// <summary>
		/// 基础埋深：不在表中编辑，载入的值原样返回
		/// </summary>
		private double m_levelAtBottom = 0;
		private System.ComponentModel.Container components = null;

		public ctlFloorEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 载入楼层到表中
		/// </summary>
		public void LoadFloors(PE.Floor.clsFloors p_floors)
		{
			// Clearing first makes a reload replace the rows rather than append to them.
			m_f.Rows.Clear();
			m_levelAtBottom = p_floors.LevelAtBottom;
			for(int i=0;i<p_floors.Count;i++)
			{
				// Counts and heights are stored as text and parsed again in GetFloors.
				m_f.Rows.Add(new object[]{p_floors[i].Name, p_floors[i].SameCount.ToString(), p_floors[i].FloorHeight.ToString()});
			}
		}

		/// <summary>
		/// A new floor list from the table, bottom floor first. Rows without a name are skipped,
		/// and a row whose name (or one of its ','-separated names) is already taken is dropped,
		/// as clsFloors.AddFloor does. Counts and heights are read leniently (clsPub.ToInt/ToDouble).
		/// </summary>
		public PE.Floor.clsFloors GetFloors
		{
			get
			{
				PE.Floor.clsFloors floors = new PE.Floor.clsFloors();
				floors.LevelAtBottom = m_levelAtBottom;
				foreach(DataGridViewRow row in m_f.Rows)
				{
					string name = Project.clsPub.GetStringByObject(row.Cells[0].Value).Trim();
					// A blank name leaves the row out, whatever its count and height.
					if(name == "") continue;
					floors.AddFloor(name,
						Project.clsPub.ToInt(Project.clsPub.GetStringByObject(row.Cells[1].Value).Trim()),
						Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(row.Cells[2].Value).Trim()));
				}
				return floors;
			}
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

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			this.m_f = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSameCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFloorHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.AllowUserToAddRows = false;
			this.m_f.AllowUserToDeleteRows = false;
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackgroundColor = System.Drawing.SystemColors.Window;
			this.m_f.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colName, this.colSameCount, this.colFloorHeight});
			this.m_f.Location = new System.Drawing.Point(8, 8);
			this.m_f.Name = "m_f";
			this.m_f.RowHeadersWidth = 28;
			this.m_f.Size = new System.Drawing.Size(416, 232);
			this.m_f.TabIndex = 0;
			// 
			// colName
			// 
			this.colName.HeaderText = "楼层名称";
			this.colName.Name = "Name";
			this.colName.Width = 160;
			// 
			// colSameCount
			// 
			this.colSameCount.HeaderText = "相同层数";
			this.colSameCount.Name = "SameCount";
			this.colSameCount.Width = 90;
			// 
			// colFloorHeight
			// 
			this.colFloorHeight.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colFloorHeight.HeaderText = "层高(m)";
			this.colFloorHeight.Name = "FloorHeight";
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(432, 8);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(88, 24);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "添加楼层";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInsert.Location = new System.Drawing.Point(432, 40);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(88, 24);
			this.btnInsert.TabIndex = 2;
			this.btnInsert.Text = "插入楼层";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnDel
			// 
			this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDel.Location = new System.Drawing.Point(432, 72);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(88, 24);
			this.btnDel.TabIndex = 3;
			this.btnDel.Text = "删除楼层";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// ctlFloorEditor
			// 
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.m_f);
			this.Name = "ctlFloorEditor";
			this.Size = new System.Drawing.Size(528, 248);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A new floor gets an unused name ("新建楼层n"), one same floor and the height of the
		/// floor it follows.
		/// </summary>
		private object[] NewFloorRow(int p_index)
		{
			string height = "";
			// The first row has no row above it, so its height starts empty.
			if(p_index > 0)
				height = Project.clsPub.GetStringByObject(m_f.Rows[p_index-1].Cells[2].Value);
			// GetFloors builds a complete clsFloors from every row on each call, so the new name
			// is chosen against what the grid holds now.
			return new object[]{GetFloors.CreatNewFloor(), "1", height};
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Appending adds a new top floor, which takes the height of the current top row.
			m_f.Rows.Add(NewFloorRow(m_f.Rows.Count));
		}

		/// <summary>
		/// 在当前楼层下面插入一层
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			// Row 0 is the bottom floor, so inserting at the current index pushes the current row
			// up and puts the new floor beneath it. With no current row, the new floor becomes the
			// bottom floor and gets an empty height.
			int index = m_f.CurrentRow == null ? 0 : m_f.CurrentRow.Index;
			m_f.Rows.Insert(index, NewFloorRow(index));
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			// CurrentRow is null when the grid is empty.
			if(m_f.CurrentRow != null)
				m_f.Rows.Remove(m_f.CurrentRow);
		}
	}
}
