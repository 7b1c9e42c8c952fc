/*
 * Dialog that builds a check-box tree from System\PartsDir.xml when the form loads. On 确定 it
 * stores what the tree's GetLeafNodeArray returns, for the caller to read after an OK result. The
 * tree is added at load time and sized to fill the space above the buttons.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 按构件种类计算：在构件库(System\PartsDir.xml)中勾选参与计算的构件种类
	/// </summary>
	public class frmSelectCalePartsKind : PE.FormDir.ImeForm
	{
		private PE.Component.clsTree m_tree;
		private ArrayList m_selectedPartsKindArray = new ArrayList();
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmSelectCalePartsKind()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The checked kind nodes (TreeNode); their Text is the part kind. A checked folder gives
		/// every kind below it.
		/// </summary>
		public ArrayList SelectedPartsKindArray
		{
			get{return m_selectedPartsKindArray;}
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
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(168, 326);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(248, 326);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// frmSelectCalePartsKind
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 359);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectCalePartsKind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "按构件种类计算";
			this.Load += new System.EventHandler(this.frmSelectCalePartsKind_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSelectCalePartsKind_Load(object sender, System.EventArgs e)
		{
			// Building the tree in Load means ClientSize and btnSure.Top already hold the designer
			// layout. With client size 330×359 and the button at 326, the tree is 326 wide and 318
			// high from top 2, leaving 6 pixels above the buttons.
			m_tree = new PE.Component.clsTree(Project.clsPub.Path + "System\\PartsDir.xml", false);
			m_tree.Left = 2;
			m_tree.Top = 2;
			m_tree.Width = this.ClientSize.Width - 4;
			m_tree.Height = btnSure.Top - 8;
			m_tree.ShowCheckBox();
			this.Controls.Add(m_tree.Cell);
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The form sets CancelButton but no AcceptButton, so Enter in the tree does not reach
			// this handler.
			m_selectedPartsKindArray = m_tree.GetLeafNodeArray();
		}
	}
}
