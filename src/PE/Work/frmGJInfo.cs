/*
 * Edits a list of clsGJRecord entries as rows of a grid, one row per record, with columns for
 * code, spec string, enabled mark and note. The constructor stores the list and the Load handler
 * copies it into the grid. Toolbar buttons insert, delete, move, copy and paste rows, while
 * double-click or Space on column 3 toggles the enabled state. Spec text is normalised by
 * clsFunction.GetStringBySwapRate while the user types and is checked by clsTag when the edit is
 * committed. On OK, btnSure_Click rebuilds the list from rows that have a code and exposes it
 * through GJIndex.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using App;
using PE.Format;
using Project;
using PE.FormDir;

namespace PE.Work
{
	/// <summary>
	/// frmGJInfo 的摘要说明。
	/// </summary>
	public class frmGJInfo : ImeForm
	{
		

		/// <summary>
		/// Grid holding the records: columns 1 to 4 are visible, column 5 is hidden state, and row
		/// 0 is the header; frmGJInfo_Load sets this layout.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ImageList img;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		//传入的钢筋定义参数信息
		ArrayList m_GJIndex=new ArrayList();
		/// <summary>
		/// Set to 1 once m_f_TextChanged has been attached to the grid's editor, and shared by
		/// m_f_StartEdit and m_f_KeyDownEdit so that only one of them attaches it.
		/// </summary>
		int m_haveLoadTextChangeEven=0;//是否载入TextChangeEven事件

		System.Windows.Forms.PictureBox Pic;
		/// <summary>
		/// Indexes 0 to 4 hold the strings of grid columns 1 to 5 of the copied row; PastRow treats
		/// a null index 0 as nothing copied yet.
		/// </summary>
		string[] m_copyInfo=new string[5];//复制/粘贴5个值信息
		System.Windows.Forms.ToolStrip tlb;
		System.Windows.Forms.ToolStripButton btnAddRow;
		System.Windows.Forms.ToolStripButton btnDelRow;
		System.Windows.Forms.ToolStripSeparator lie2;
		System.Windows.Forms.ToolStripButton btnMoveUp;
		System.Windows.Forms.ToolStripButton btnMoveDown;
		System.Windows.Forms.ToolStripSeparator lie3;
		System.Windows.Forms.ToolStripButton btnCopy;
		System.Windows.Forms.ToolStripButton btnPast;
		
		//写属性
		public ArrayList GJIndex
		{
			get
			{
				return m_GJIndex;
			}
			set
			{
				m_GJIndex=value;
			}
		}
		/// <summary>
		/// Keeps the caller's list reference; frmGJInfo_Load reads it to fill the grid, and the
		/// list is not changed here.
		/// </summary>
		public frmGJInfo(ArrayList p_GJIndex):base()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_GJIndex=p_GJIndex;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGJInfo));
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.img = new System.Windows.Forms.ImageList(this.components);
			this.Pic = new System.Windows.Forms.PictureBox();
			this.tlb = new System.Windows.Forms.ToolStrip();
			this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
			this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
			this.lie2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnPast = new System.Windows.Forms.ToolStripButton();
			this.lie3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnAddRow = new System.Windows.Forms.ToolStripButton();
			this.btnDelRow = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic)).BeginInit();
			this.tlb.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_f.BackColor = System.Drawing.Color.White;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Etched;
			this.m_f.ColumnInfo = "5,1,0,0,0,90,Columns:2{Caption:\"名称\";}\t";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Inset;
			this.m_f.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.m_f.Location = new System.Drawing.Point(0, 32);
			this.m_f.Name = "m_f";
			this.m_f.Rows.DefaultSize = 18;
			this.m_f.Rows.MinSize = 20;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.m_f.Size = new System.Drawing.Size(416, 344);
			this.m_f.StyleInfo = resources.GetString("m_f.StyleInfo");
			this.m_f.TabIndex = 17;
			this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			this.m_f.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_StartEdit);
			this.m_f.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.m_f_ValidateEdit);
			this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
			this.m_f.Click += new System.EventHandler(this.m_f_Click);
			this.m_f.DoubleClick += new System.EventHandler(this.m_f_DoubleClick);
			this.m_f.TextChanged += new System.EventHandler(this.m_f_TextChanged);
			this.m_f.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_f_KeyDown);
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(200, 392);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 18;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(288, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "取消";
			// 
			// img
			// 
			this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
			this.img.TransparentColor = System.Drawing.Color.Transparent;
			this.img.Images.SetKeyName(0, "");
			this.img.Images.SetKeyName(1, "");
			this.img.Images.SetKeyName(2, "");
			this.img.Images.SetKeyName(3, "");
			this.img.Images.SetKeyName(4, "");
			this.img.Images.SetKeyName(5, "");
			this.img.Images.SetKeyName(6, "");
			this.img.Images.SetKeyName(7, "");
			this.img.Images.SetKeyName(8, "");
			// 
			// Pic
			// 
			this.Pic.Image = ((System.Drawing.Image)(resources.GetObject("Pic.Image")));
			this.Pic.Location = new System.Drawing.Point(96, 384);
			this.Pic.Name = "Pic";
			this.Pic.Size = new System.Drawing.Size(16, 16);
			this.Pic.TabIndex = 21;
			this.Pic.TabStop = false;
			this.Pic.Visible = false;
			// 
			// tlb
			// 
			this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				 this.btnAddRow,
																				 this.btnDelRow,
																				 this.lie2,
																				 this.btnMoveUp,
																				 this.btnMoveDown,
																				 this.lie3,
																				 this.btnCopy,
																				 this.btnPast});
			this.tlb.Location = new System.Drawing.Point(0, 0);
			this.tlb.Name = "tlb";
			this.tlb.Size = new System.Drawing.Size(416, 25);
			this.tlb.TabIndex = 32;
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
			this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(23, 22);
			this.btnMoveUp.Text = "上移";
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
			this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(23, 22);
			this.btnMoveDown.Text = "下移";
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// lie2
			// 
			this.lie2.Name = "lie2";
			this.lie2.Size = new System.Drawing.Size(6, 25);
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(23, 22);
			this.btnCopy.Text = "复制";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnPast
			// 
			this.btnPast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPast.Image = ((System.Drawing.Image)(resources.GetObject("btnPast.Image")));
			this.btnPast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPast.Name = "btnPast";
			this.btnPast.Size = new System.Drawing.Size(23, 22);
			this.btnPast.Text = "粘贴";
			this.btnPast.Click += new System.EventHandler(this.btnPast_Click);
			// 
			// lie3
			// 
			this.lie3.Name = "lie3";
			this.lie3.Size = new System.Drawing.Size(6, 25);
			// 
			// btnAddRow
			// 
			this.btnAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAddRow.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRow.Image")));
			this.btnAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAddRow.Name = "btnAddRow";
			this.btnAddRow.Size = new System.Drawing.Size(23, 22);
			this.btnAddRow.Text = "插行";
			this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
			// 
			// btnDelRow
			// 
			this.btnDelRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelRow.Image = ((System.Drawing.Image)(resources.GetObject("btnDelRow.Image")));
			this.btnDelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelRow.Name = "btnDelRow";
			this.btnDelRow.Size = new System.Drawing.Size(23, 22);
			this.btnDelRow.Text = "删行";
			this.btnDelRow.Click += new System.EventHandler(this.btnDelRow_Click);
			// 
			// frmGJInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(416, 432);
			this.Controls.Add(this.tlb);
			this.Controls.Add(this.Pic);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_f);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmGJInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "定义常用钢筋代号，便于快速调用";
			this.Load += new System.EventHandler(this.frmGJInfo_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pic)).EndInit();
			this.tlb.ResumeLayout(false);
			this.tlb.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Row 0 is the header. Records fill rows from 1, and 50 blank rows follow so new codes can
		/// be typed straight in. On confirm, rows with an empty code are dropped.
		/// </summary>
		private void frmGJInfo_Load(object sender, System.EventArgs e)
		{
			//初始化表格
			m_f.Cols.Count=6;
			//设置每列的宽度
			m_f.Cols[0].Width=20;
			m_f.Cols[1].Width=100;
			m_f.Cols[2].Width=100;
			m_f.Cols[3].Width=50;
			m_f.Cols[4].Width=100;
			// Column 5 is hidden and holds the enabled state. Column 3 only shows Pic.Image when
			// that state is 1, so both must always be updated together.
			m_f.Cols[5].Visible=false;
			//为表格填充数据
			m_f[0,1]="代号";
			m_f[0,2]="钢筋信息";
			m_f[0,3]="启用";
			m_f[0,4]="说明";

			//调整每列的TextAlign属性
			m_f.Cols[1].TextAlign=TextAlignEnum.LeftCenter;//第2列
			m_f.Cols[2].TextAlign=TextAlignEnum.LeftCenter;//第3列
			m_f.Cols[3].TextAlign=TextAlignEnum.CenterCenter;//第4列
			m_f.Cols[4].TextAlign=TextAlignEnum.LeftCenter;//第5列

			m_f.Cols[1].TextAlignFixed=TextAlignEnum.CenterCenter;
			m_f.Cols[2].TextAlignFixed=TextAlignEnum.CenterCenter;
			m_f.Cols[3].TextAlignFixed=TextAlignEnum.CenterCenter;
			m_f.Cols[4].TextAlignFixed=TextAlignEnum.CenterCenter;
			//首先设置表示表格有一行
			m_f.Rows.Count=1;
			//根据传入的m_GJIndex将相应的数据显示在表格上
			for(int i=0;i<m_GJIndex.Count;i++)
			{
				clsGJRecord item=(clsGJRecord)m_GJIndex[i];
				//创建一行
				m_f.Rows.Count+=1;
				//为该行赋值
				m_f[m_f.Rows.Count-1,1]=item.Code;
				m_f[m_f.Rows.Count-1,2]=item.GJ;
				// Column 3 gets the mark only for State 1, while the raw State value goes into
				// hidden column 5, which the toggles and btnSure_Click read.
				if(item.State==1)m_f.SetCellImage(m_f.Rows.Count-1,3,Pic.Image);
				m_f[m_f.Rows.Count-1,4]=item.SM;
				m_f[m_f.Rows.Count-1,5]=item.State;

			}
			// With 3 records this gives 1 + 3 + 50 = 54 rows.
			m_f.Rows.Count+=50;
		}

		/// <summary>
		/// Column 3 is changed only by double-click or Space, never by typing, so editing is
		/// switched off while it is current and back on in any other column.
		/// </summary>
		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			//第四列禁止编辑该项
			if(m_f.Col==3)m_f.AllowEditing=false;else m_f.AllowEditing=true;
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			//该函数用于用户点击了确定按钮的时候，获取表格中的数据
			ArrayList tempList=new ArrayList();
			//获取表格中的数据
			for(int i=1;i<m_f.Rows.Count;i++)
			{
				//将表格中的内容加到ArrayList
				string code=clsPub.GetStringByObject(m_f[i,1]);//取出编码
				// A row counts only if it has a code. Rows with a spec or note but no code are
				// discarded without warning.
				if(code!="")
				{
					clsGJRecord Record=new clsGJRecord();
					Record.Code=code;
					Record.GJ=clsPub.GetStringByObject(m_f[i,2]);
					// The toggles write "1" or "" into column 5, so this reads the enabled state
					// from there and not from the image in column 3.
					Record.State=clsPub.ToInt(m_f[i,5]);
					Record.SM=clsPub.GetStringByObject(m_f[i,4]);
					tempList.Add(Record);
				}
			}
			// This replaces the list passed to the constructor rather than changing it.
			// DialogResult.OK is set on the button, so the dialog then closes.
			GJIndex=tempList;
		}

		/// <summary>
		/// Same toggle as m_f_KeyDown: the hidden state and the column 3 image change together, so
		/// the saved State matches the mark the user sees.
		/// </summary>
		private void m_f_DoubleClick(object sender, System.EventArgs e)
		{
            //如果当前列是第四列，即状态列,用于启用或者禁用钢筋
			if(m_f.Col==3)
			{
				if(clsPub.ToInt(m_f[m_f.Row,5])==1)
				{
					m_f[m_f.Row,5]="";//禁用
					m_f.Clear(C1.Win.C1FlexGrid.ClearFlags.Content,m_f.Row,3);//清除当前单元格的图像
				}
				else
				{
					m_f[m_f.Row,5]="1";//启用
					m_f.SetCellImage(m_f.Row,3,Pic.Image);
				}
			}
		}

		private void m_f_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
			if(e.Col==2&&m_f.Editor!=null)
			{
				// During ValidateEdit the cell still holds the old value, so the pending text is
				// read from the editor.
				string tempString=m_f.Editor.Text;
				//检查是否是合法的标记
				clsTag Tag=new clsTag(tempString);
				// An empty spec is allowed. A non-empty invalid one keeps the editor open and the
				// cell unchanged, so the user stays in the cell until it is fixed or cleared.
				if(tempString!=""&&(!Tag.isValidate(tempString)))
				{
					clsPub.ShowWarning("输入的钢筋格式无效！");
					e.Cancel=true;//不允许编辑该项
				}
			}
		}

		private void m_f_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Runs for the grid's own TextChanged and, once attached in m_f_StartEdit or
		/// m_f_KeyDownEdit, for each change in the editor's text while column 2 is current.
		/// </summary>
		private void m_f_TextChanged(object sender, System.EventArgs e)
		{
			//该处的目的就是当用户输入的时候调整输入框中的少的"、"切换为标准的"、"
			if(m_f.Col==2)
			{
				string tagString=m_f.Editor.Text;

				// Single characters are left alone. Only longer input is run through the
				// normaliser.
				if(tagString.Length>1)
				{
					//判断用户输入的内容是否以*6结尾
					bool isDot=false;
					// Recorded before normalising, because the caret adjustment below depends on
					// whether the raw input ended with "*6".
					if(tagString.EndsWith("*6"))isDot=true;
					//让用户的新输入作为自动完成 
					string swapString=clsFunction.GetStringBySwapRate(tagString);
					//记忆当前输入光标的位置
					TextBox TxtBox=(TextBox)m_f.Editor;//获取配置了人回车的编辑框
					// Assigning Editor.Text resets the caret, so its position is saved here and
					// put back below.
					int rem=TxtBox.SelectionStart;

					m_f.Editor.Text=swapString;

					//通过比较新输入和自动完成后的长度来判断是否替换了*6，如果substringString不为""，则替换了*6
					if(swapString.Length==tagString.Length)
					{
						TxtBox.SelectionStart=rem;
						if(isDot)TxtBox.SelectionStart=rem-1;
					}
					else
					{
						TxtBox.SelectionStart=rem-1;
					}
				}
			}
		}
		private void m_f_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			//当启动编辑器的时候调用TxtChanged事件
			if(m_f.Editor!=null)
			{
				// The grid reuses one editor control. The flag makes sure the handler is attached
				// only once, otherwise each keystroke would run the normaliser several times.
				if(m_haveLoadTextChangeEven==0)
				{
					m_f.Editor.TextChanged+=new EventHandler(this.m_f_TextChanged);
					m_haveLoadTextChangeEven=1;
				}
			}
		}

		/// <summary>
		/// Same one-time attachment as m_f_StartEdit, so whichever of the two events fires first
		/// with an editor present does the attaching.
		/// </summary>
		private void m_f_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
		{
			//当启动编辑器的时候调用TxtChanged事件
			if(m_f.Editor!=null)
			{
				if(m_haveLoadTextChangeEven==0)
				{
					m_f.Editor.TextChanged+=new EventHandler(this.m_f_TextChanged);
					m_haveLoadTextChangeEven=1;
				}
			}
		}
		//插入一行
		public void AddRow()
		{
			if(m_f.Row>0)
			{
				// Inserts the blank row above the current one. Row 0 is guarded so nothing goes
				// above the header.
				Row NewRow=m_f.Rows.Insert(m_f.Row);
			}
		}
		//删除一行
		public void DelRow()
		{
			if(m_f.Row>0)
			{
				// Removes only the current row; the spare blank rows added in frmGJInfo_Load are
				// not topped up, so deleting can use them up.
				m_f.Rows.RemoveRange(m_f.Row,1);
			}
		}
		//上移一行
		public void MoveUp()
		{
			// Row 1 cannot move up, because that would swap it with the header.
			if(m_f.Row>1)m_f.Rows.Move(m_f.Row,m_f.Row-1);
		}
		//下移一行
		public void MoveDown()
		{
			// The last row has nothing below it to swap with.
			if(m_f.Row>0&&m_f.Row<m_f.Rows.Count-1)m_f.Rows.Move(m_f.Row,m_f.Row+1);
		}
		//复制当前行
		public void CopyRow()
		{
			// Copies the cells as strings; PastRow rebuilds the column 3 mark from the copied
			// column 5 value and not from index 2.
			if(m_f.Row>0)
			{
				m_copyInfo[0]=clsPub.GetStringByObject(m_f[m_f.Row,1]);
				m_copyInfo[1]=clsPub.GetStringByObject(m_f[m_f.Row,2]);
				m_copyInfo[2]=clsPub.GetStringByObject(m_f[m_f.Row,3]);
				m_copyInfo[3]=clsPub.GetStringByObject(m_f[m_f.Row,4]);
				m_copyInfo[4]=clsPub.GetStringByObject(m_f[m_f.Row,5]);
			}
		}
		//粘贴到当前行
		public void PastRow()
		{
			//首先判断是否是第一行
			if(m_f.Row>0&&m_copyInfo[0]!=null)
			{
				//向当前行赋值
				m_f[m_f.Row,1]=m_copyInfo[0];
				m_f[m_f.Row,2]=m_copyInfo[1];
				m_f[m_f.Row,3]=m_copyInfo[2];
				m_f[m_f.Row,4]=m_copyInfo[3];
				m_f[m_f.Row,5]=m_copyInfo[4];
				//如果当前行已通过设置，则显示启用标志
				if(clsPub.ToInt(m_f[m_f.Row,5])==1)
				{
					// The mark follows the pasted state, so pasting a disabled row over an enabled
					// one also clears the old image.
					m_f.SetCellImage(m_f.Row,3,Pic.Image);
				}
				else//否则清除显示
				{
					m_f.Clear(C1.Win.C1FlexGrid.ClearFlags.Content,m_f.Row,3);//清除当前单元格的图像
				}
			}
		}
		//空格键来调整是否启用的状态
		private void m_f_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//如果当前列是第四列，即状态列,用于启用或者禁用钢筋
			if(e.KeyCode==Keys.Space&&m_f.Col==3)
			{
				// Space works only while the grid has focus with column 3 current; it toggles in
				// the same way as m_f_DoubleClick.
				if(clsPub.ToInt(m_f[m_f.Row,5])==1)
				{
					m_f[m_f.Row,5]="";//禁用
					m_f.Clear(C1.Win.C1FlexGrid.ClearFlags.Content,m_f.Row,3);//清除当前单元格的图像
				}
				else
				{
					m_f[m_f.Row,5]="1";//启用
					m_f.SetCellImage(m_f.Row,3,Pic.Image);
				}
			}
		}
		//插入行事件
		private void btnAddRow_Click(object sender, System.EventArgs e)
		{
			//插入新行
			AddRow();
		}
		//删除行事件
		private void btnDelRow_Click(object sender, System.EventArgs e)
		{
			//删除行
			DelRow();
		}
		//上移
		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			MoveUp();
		}
		//下移
		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			MoveDown();
		}
		//复制
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Only one row is held; a new copy overwrites the previous one, and each paste reuses
			// it.
			CopyRow();
		}
		//粘贴
		private void btnPast_Click(object sender, System.EventArgs e)
		{
			PastRow();
		}

	}
}
