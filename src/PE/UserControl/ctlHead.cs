/*
 * Renders a thin header bar with a caption, a gray one-pixel border drawn by four labels, and a
 * row of small image labels that act as buttons with tooltips. Clicking one of these labels
 * re-raises a matching public event, so the host form does the actual work.
 */
namespace PE.UserControl
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for ctlHead.
	/// </summary>
	public class ctlHead : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Border lines are one pixel thick and anchored so they stretch with the control's width
		/// or height.
		/// </summary>
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.Label lblHeadCaption;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label lblCopy;
		private System.Windows.Forms.Label lblPast;
		private System.Windows.Forms.Label lblDel;
		private System.Windows.Forms.Label lblAdd;
		private System.Windows.Forms.Label lblClose;
		private System.Windows.Forms.Label lblColInput;
		private System.Windows.Forms.Label lblHideCol;
		private System.Windows.Forms.Label lblShowCol;
		private System.Windows.Forms.Label lblFind;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Write-only. The caption label is AutoSize, so longer text widens it.
		/// </summary>
		public string HeadCaption
		{
			set
			{
				lblHeadCaption.Text = value;
			}
		}

		public ctlHead()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the ToolTip, so disposing it releases the tooltips; base.Dispose
			// handles the child labels.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlHead));
			this.lblHeadCaption = new System.Windows.Forms.Label();
			this.lblTop = new System.Windows.Forms.Label();
			this.lblBottom = new System.Windows.Forms.Label();
			this.lblLeft = new System.Windows.Forms.Label();
			this.lblRight = new System.Windows.Forms.Label();
			this.lblCopy = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.lblPast = new System.Windows.Forms.Label();
			this.lblDel = new System.Windows.Forms.Label();
			this.lblAdd = new System.Windows.Forms.Label();
			this.lblClose = new System.Windows.Forms.Label();
			this.lblColInput = new System.Windows.Forms.Label();
			this.lblHideCol = new System.Windows.Forms.Label();
			this.lblShowCol = new System.Windows.Forms.Label();
			this.lblFind = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblHeadCaption
			// 
			this.lblHeadCaption.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblHeadCaption.AutoSize = true;
			this.lblHeadCaption.Location = new System.Drawing.Point(5, 3);
			this.lblHeadCaption.Name = "lblHeadCaption";
			this.lblHeadCaption.Size = new System.Drawing.Size(54, 17);
			this.lblHeadCaption.TabIndex = 0;
			this.lblHeadCaption.Text = "分段标注";
			// 
			// lblTop
			// 
			this.lblTop.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblTop.BackColor = System.Drawing.Color.Gray;
			this.lblTop.Location = new System.Drawing.Point(2, 1);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size(562, 1);
			this.lblTop.TabIndex = 1;
			// 
			// lblBottom
			// 
			this.lblBottom.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblBottom.BackColor = System.Drawing.Color.Gray;
			this.lblBottom.Location = new System.Drawing.Point(2, 17);
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Size = new System.Drawing.Size(562, 1);
			this.lblBottom.TabIndex = 2;
			// 
			// lblLeft
			// 
			this.lblLeft.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.lblLeft.BackColor = System.Drawing.Color.Gray;
			this.lblLeft.Location = new System.Drawing.Point(1, 2);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(1, 15);
			this.lblLeft.TabIndex = 3;
			// 
			// lblRight
			// 
			this.lblRight.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblRight.BackColor = System.Drawing.Color.Gray;
			this.lblRight.Location = new System.Drawing.Point(564, 2);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(1, 15);
			this.lblRight.TabIndex = 4;
			// 
			// lblCopy
			// 
			this.lblCopy.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblCopy.Image = ((System.Drawing.Image)(resources.GetObject("lblCopy.Image")));
			this.lblCopy.Location = new System.Drawing.Point(451, 2);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(16, 14);
			this.lblCopy.TabIndex = 3;
			this.toolTip.SetToolTip(this.lblCopy, "复制");
			this.lblCopy.Click += new System.EventHandler(this.lblCopy_Click);
			// 
			// lblPast
			// 
			this.lblPast.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblPast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblPast.Image = ((System.Drawing.Image)(resources.GetObject("lblPast.Image")));
			this.lblPast.Location = new System.Drawing.Point(474, 2);
			this.lblPast.Name = "lblPast";
			this.lblPast.Size = new System.Drawing.Size(16, 14);
			this.lblPast.TabIndex = 4;
			this.toolTip.SetToolTip(this.lblPast, "粘贴");
			this.lblPast.Click += new System.EventHandler(this.lblPast_Click);
			// 
			// lblDel
			// 
			this.lblDel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblDel.Image = ((System.Drawing.Image)(resources.GetObject("lblDel.Image")));
			this.lblDel.Location = new System.Drawing.Point(431, 2);
			this.lblDel.Name = "lblDel";
			this.lblDel.Size = new System.Drawing.Size(16, 14);
			this.lblDel.TabIndex = 2;
			this.toolTip.SetToolTip(this.lblDel, "删行");
			this.lblDel.Click += new System.EventHandler(this.lblDel_Click);
			// 
			// lblAdd
			// 
			this.lblAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblAdd.Image = ((System.Drawing.Image)(resources.GetObject("lblAdd.Image")));
			this.lblAdd.Location = new System.Drawing.Point(413, 2);
			this.lblAdd.Name = "lblAdd";
			this.lblAdd.Size = new System.Drawing.Size(16, 14);
			this.lblAdd.TabIndex = 1;
			this.toolTip.SetToolTip(this.lblAdd, "添行");
			this.lblAdd.Click += new System.EventHandler(this.lblAdd_Click);
			// 
			// lblClose
			// 
			this.lblClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblClose.Image = ((System.Drawing.Image)(resources.GetObject("lblClose.Image")));
			this.lblClose.Location = new System.Drawing.Point(544, 2);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(16, 14);
			this.lblClose.TabIndex = 13;
			this.toolTip.SetToolTip(this.lblClose, "最小");
			// 
			// lblColInput
			// 
			this.lblColInput.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblColInput.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblColInput.Image = ((System.Drawing.Image)(resources.GetObject("lblColInput.Image")));
			this.lblColInput.Location = new System.Drawing.Point(493, 2);
			this.lblColInput.Name = "lblColInput";
			this.lblColInput.Size = new System.Drawing.Size(16, 14);
			this.lblColInput.TabIndex = 5;
			this.toolTip.SetToolTip(this.lblColInput, "当前列批量输入");
			this.lblColInput.Click += new System.EventHandler(this.lblColInput_Click);
			// 
			// lblHideCol
			// 
			this.lblHideCol.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblHideCol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblHideCol.Image = ((System.Drawing.Image)(resources.GetObject("lblHideCol.Image")));
			this.lblHideCol.Location = new System.Drawing.Point(512, 3);
			this.lblHideCol.Name = "lblHideCol";
			this.lblHideCol.Size = new System.Drawing.Size(16, 14);
			this.lblHideCol.TabIndex = 6;
			this.toolTip.SetToolTip(this.lblHideCol, "隐藏空列");
			this.lblHideCol.Click += new System.EventHandler(this.lblHideCol_Click);
			// 
			// lblShowCol
			// 
			this.lblShowCol.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblShowCol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblShowCol.Image = ((System.Drawing.Image)(resources.GetObject("lblShowCol.Image")));
			this.lblShowCol.Location = new System.Drawing.Point(527, 3);
			this.lblShowCol.Name = "lblShowCol";
			this.lblShowCol.Size = new System.Drawing.Size(16, 14);
			this.lblShowCol.TabIndex = 7;
			this.toolTip.SetToolTip(this.lblShowCol, "显示空列");
			this.lblShowCol.Click += new System.EventHandler(this.lblShowCol_Click);
			// 
			// lblFind
			// 
			this.lblFind.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblFind.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Image")));
			this.lblFind.Location = new System.Drawing.Point(392, 2);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(16, 14);
			this.lblFind.TabIndex = 14;
			this.toolTip.SetToolTip(this.lblFind, "查找");
			this.lblFind.Click += new System.EventHandler(this.lblFind_Click);
			// 
			// ctlHead
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CausesValidation = false;
			this.Controls.Add(this.lblFind);
			this.Controls.Add(this.lblShowCol);
			this.Controls.Add(this.lblHideCol);
			this.Controls.Add(this.lblColInput);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.lblAdd);
			this.Controls.Add(this.lblDel);
			this.Controls.Add(this.lblPast);
			this.Controls.Add(this.lblCopy);
			this.Controls.Add(this.lblRight);
			this.Controls.Add(this.lblLeft);
			this.Controls.Add(this.lblBottom);
			this.Controls.Add(this.lblTop);
			this.Controls.Add(this.lblHeadCaption);
			this.Name = "ctlHead";
			this.Size = new System.Drawing.Size(568, 20);
			this.Load += new System.EventHandler(this.userHead_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to Load in InitializeComponent and has no body.
		/// </summary>
		private void userHead_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Raised by the label click handlers below; the sender passed on is the clicked label, not
		/// this control. lblClose raises none of them.
		/// </summary>
		public event EventHandler Click_Add;
		public event EventHandler Click_Del;
		public event EventHandler Click_Copy;
		public event EventHandler Click_Past;
		public event EventHandler Click_ColInput;
		public event EventHandler Click_HideNullCol;
		public event EventHandler Click_ShowNullCol;
		public event EventHandler Click_Find;


		/// <summary>
		/// Each handler checks for null because an event with no subscribers is null, and invoking
		/// it would throw.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (Click_Add!=null) Click_Add(sender,e);
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if (Click_Del!=null) Click_Del(sender,e);
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			if (Click_Copy!=null) Click_Copy(sender,e);
		}

		private void btnPast_Click(object sender, System.EventArgs e)
		{
			if (Click_Past!=null) Click_Past(sender,e);
		}

		/// <summary>
		/// Each lbl handler forwards its sender and EventArgs unchanged to one event: Add, Del,
		/// Copy, Past, ColInput, HideNullCol, ShowNullCol or Find.
		/// </summary>
		private void lblAdd_Click(object sender, System.EventArgs e)
		{
			if (Click_Add!=null) Click_Add(sender,e);
		}

		private void lblDel_Click(object sender, System.EventArgs e)
		{
			if (Click_Del!=null) Click_Del(sender,e);
		}

		private void lblCopy_Click(object sender, System.EventArgs e)
		{
			if (Click_Copy!=null) Click_Copy(sender,e);
		}

		private void lblPast_Click(object sender, System.EventArgs e)
		{
			if (Click_Past!=null) Click_Past(sender,e);
		}

		private void lblColInput_Click(object sender, System.EventArgs e)
		{
			if (Click_ColInput!=null) Click_ColInput(sender,e);
		}

		private void lblHideCol_Click(object sender, System.EventArgs e)
		{
			if (Click_HideNullCol!=null) Click_HideNullCol(sender,e);
		}

		private void lblShowCol_Click(object sender, System.EventArgs e)
		{
			if (Click_ShowNullCol!=null) Click_ShowNullCol(sender,e);
		}

		private void lblFind_Click(object sender, System.EventArgs e)
		{
			if (Click_Find!=null) Click_Find(sender,e);
		}

	}
}
