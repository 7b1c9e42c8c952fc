/*
 * A header strip control: a title label with an icon, small icon buttons anchored to the right,
 * and gray one-pixel labels used as lines to frame the header and a taller panel below it. Head
 * sets the title text, and HideButton hides two of the icons. Each icon's Click handler passes its
 * own sender and args on to a matching public event, but only if that event has a subscriber. The
 * column-width arrows Move_Left and Move_Right start hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.UserControl
{
	/// <summary>
	/// /// 功能面板的封头控件
	/// </summary>
	public class ctlHead1 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lieTop;
		private System.Windows.Forms.Label lieLeft;
		private System.Windows.Forms.Label lieBottom;
		private System.Windows.Forms.Label lieRight;
		private System.Windows.Forms.Label lblHead;
		private System.Windows.Forms.Label Move_Left;
		private System.Windows.Forms.Label Move_Right;
		private System.Windows.Forms.Label lie4;
		private System.Windows.Forms.Label lie1;
		private System.Windows.Forms.Label lie3;
		private System.Windows.Forms.Label lie2;
		private System.Windows.Forms.ToolTip tip;
		private System.Windows.Forms.Label WorkNumSetup;
		private System.Windows.Forms.Label MainParaSetup;
		private System.Windows.Forms.Label lblPast;
		private System.Windows.Forms.Label lblCopy;
		private System.Windows.Forms.Label lblHeadIco;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Write-only: there is no getter, so callers can change the title label but cannot read it
		/// back.
		/// </summary>
		public string Head
		{
			set
			{
				this.lblHead.Text=value;
			}
		}

		public ctlHead1()
		{
			InitializeComponent();
		}
		
		//隐藏表格窗体集中标注及算量设置按钮
		public void HideButton()
		{
			// These are the two rightmost icons; the copy and paste icons stay visible.
			WorkNumSetup.Visible=false;
			MainParaSetup.Visible=false;
		}

		protected override void Dispose( bool disposing )
		{
			// Disposing the container also disposes the tooltip, since it was created with that
			// container; when disposing is false, components are not touched.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlHead1));
			this.lieTop = new System.Windows.Forms.Label();
			this.lieLeft = new System.Windows.Forms.Label();
			this.lieBottom = new System.Windows.Forms.Label();
			this.lieRight = new System.Windows.Forms.Label();
			this.lblHead = new System.Windows.Forms.Label();
			this.Move_Left = new System.Windows.Forms.Label();
			this.Move_Right = new System.Windows.Forms.Label();
			this.lie4 = new System.Windows.Forms.Label();
			this.lie1 = new System.Windows.Forms.Label();
			this.lie3 = new System.Windows.Forms.Label();
			this.lie2 = new System.Windows.Forms.Label();
			this.tip = new System.Windows.Forms.ToolTip(this.components);
			this.WorkNumSetup = new System.Windows.Forms.Label();
			this.MainParaSetup = new System.Windows.Forms.Label();
			this.lblPast = new System.Windows.Forms.Label();
			this.lblCopy = new System.Windows.Forms.Label();
			this.lblHeadIco = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lieTop
			// 
			this.lieTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lieTop.BackColor = System.Drawing.Color.Gray;
			this.lieTop.Location = new System.Drawing.Point(2, 0);
			this.lieTop.Name = "lieTop";
			this.lieTop.Size = new System.Drawing.Size(189, 1);
			this.lieTop.TabIndex = 0;
			// 
			// lieLeft
			// 
			this.lieLeft.BackColor = System.Drawing.Color.Gray;
			this.lieLeft.Location = new System.Drawing.Point(1, 1);
			this.lieLeft.Name = "lieLeft";
			this.lieLeft.Size = new System.Drawing.Size(1, 16);
			this.lieLeft.TabIndex = 1;
			// 
			// lieBottom
			// 
			this.lieBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lieBottom.BackColor = System.Drawing.Color.Gray;
			this.lieBottom.Location = new System.Drawing.Point(2, 17);
			this.lieBottom.Name = "lieBottom";
			this.lieBottom.Size = new System.Drawing.Size(189, 1);
			this.lieBottom.TabIndex = 2;
			this.lieBottom.Click += new System.EventHandler(this.lieBottom_Click);
			// 
			// lieRight
			// 
			this.lieRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lieRight.BackColor = System.Drawing.Color.Gray;
			this.lieRight.Location = new System.Drawing.Point(191, 1);
			this.lieRight.Name = "lieRight";
			this.lieRight.Size = new System.Drawing.Size(1, 16);
			this.lieRight.TabIndex = 3;
			// 
			// lblHead
			// 
			this.lblHead.Location = new System.Drawing.Point(17, 3);
			this.lblHead.Name = "lblHead";
			this.lblHead.Size = new System.Drawing.Size(56, 11);
			this.lblHead.TabIndex = 4;
			this.lblHead.Text = "集中标注";
			// 
			// Move_Left
			// 
			this.Move_Left.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Move_Left.Image = ((System.Drawing.Image)(resources.GetObject("Move_Left.Image")));
			this.Move_Left.Location = new System.Drawing.Point(161, 2);
			this.Move_Left.Name = "Move_Left";
			this.Move_Left.Size = new System.Drawing.Size(14, 12);
			this.Move_Left.TabIndex = 5;
			this.tip.SetToolTip(this.Move_Left, "缩小列宽");
			this.Move_Left.Visible = false;
			this.Move_Left.Click += new System.EventHandler(this.Move_Left_Click);
			// 
			// Move_Right
			// 
			this.Move_Right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Move_Right.Image = ((System.Drawing.Image)(resources.GetObject("Move_Right.Image")));
			this.Move_Right.Location = new System.Drawing.Point(175, 2);
			this.Move_Right.Name = "Move_Right";
			this.Move_Right.Size = new System.Drawing.Size(14, 12);
			this.Move_Right.TabIndex = 6;
			this.tip.SetToolTip(this.Move_Right, "加大列宽");
			this.Move_Right.Visible = false;
			this.Move_Right.Click += new System.EventHandler(this.Move_Right_Click);
			// 
			// lie4
			// 
			this.lie4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lie4.BackColor = System.Drawing.Color.Gray;
			this.lie4.Location = new System.Drawing.Point(1, 359);
			this.lie4.Name = "lie4";
			this.lie4.Size = new System.Drawing.Size(191, 1);
			this.lie4.TabIndex = 7;
			// 
			// lie1
			// 
			this.lie1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lie1.BackColor = System.Drawing.Color.Gray;
			this.lie1.Location = new System.Drawing.Point(1, 22);
			this.lie1.Name = "lie1";
			this.lie1.Size = new System.Drawing.Size(1, 338);
			this.lie1.TabIndex = 8;
			// 
			// lie3
			// 
			this.lie3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lie3.BackColor = System.Drawing.Color.Gray;
			this.lie3.Location = new System.Drawing.Point(191, 22);
			this.lie3.Name = "lie3";
			this.lie3.Size = new System.Drawing.Size(1, 338);
			this.lie3.TabIndex = 9;
			// 
			// lie2
			// 
			this.lie2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lie2.BackColor = System.Drawing.Color.Gray;
			this.lie2.Location = new System.Drawing.Point(1, 22);
			this.lie2.Name = "lie2";
			this.lie2.Size = new System.Drawing.Size(193, 1);
			this.lie2.TabIndex = 10;
			// 
			// WorkNumSetup
			// 
			this.WorkNumSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.WorkNumSetup.Image = ((System.Drawing.Image)(resources.GetObject("WorkNumSetup.Image")));
			this.WorkNumSetup.Location = new System.Drawing.Point(176, 3);
			this.WorkNumSetup.Name = "WorkNumSetup";
			this.WorkNumSetup.Size = new System.Drawing.Size(14, 12);
			this.WorkNumSetup.TabIndex = 11;
			this.tip.SetToolTip(this.WorkNumSetup, "算量设置");
			this.WorkNumSetup.Click += new System.EventHandler(this.WorkNumSetup_Click);
			// 
			// MainParaSetup
			// 
			this.MainParaSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.MainParaSetup.Image = ((System.Drawing.Image)(resources.GetObject("MainParaSetup.Image")));
			this.MainParaSetup.Location = new System.Drawing.Point(160, 3);
			this.MainParaSetup.Name = "MainParaSetup";
			this.MainParaSetup.Size = new System.Drawing.Size(14, 12);
			this.MainParaSetup.TabIndex = 12;
			this.tip.SetToolTip(this.MainParaSetup, "集中标注");
			this.MainParaSetup.Click += new System.EventHandler(this.MainParaSetup_Click);
			// 
			// lblPast
			// 
			this.lblPast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblPast.Image = ((System.Drawing.Image)(resources.GetObject("lblPast.Image")));
			this.lblPast.Location = new System.Drawing.Point(140, 2);
			this.lblPast.Name = "lblPast";
			this.lblPast.Size = new System.Drawing.Size(16, 14);
			this.lblPast.TabIndex = 14;
			this.tip.SetToolTip(this.lblPast, "粘贴算量设置");
			this.lblPast.Click += new System.EventHandler(this.lblPast_Click);
			// 
			// lblCopy
			// 
			this.lblCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblCopy.Image = ((System.Drawing.Image)(resources.GetObject("lblCopy.Image")));
			this.lblCopy.Location = new System.Drawing.Point(120, 2);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(16, 14);
			this.lblCopy.TabIndex = 13;
			this.tip.SetToolTip(this.lblCopy, "复制算量设置");
			this.lblCopy.Click += new System.EventHandler(this.lblCopy_Click);
			// 
			// lblHeadIco
			// 
			this.lblHeadIco.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblHeadIco.Image = ((System.Drawing.Image)(resources.GetObject("lblHeadIco.Image")));
			this.lblHeadIco.Location = new System.Drawing.Point(2, 2);
			this.lblHeadIco.Name = "lblHeadIco";
			this.lblHeadIco.Size = new System.Drawing.Size(16, 14);
			this.lblHeadIco.TabIndex = 15;
			// 
			// ctlHead1
			// 
			this.Controls.Add(this.lblHeadIco);
			this.Controls.Add(this.lblPast);
			this.Controls.Add(this.lblCopy);
			this.Controls.Add(this.MainParaSetup);
			this.Controls.Add(this.WorkNumSetup);
			this.Controls.Add(this.lie2);
			this.Controls.Add(this.lie3);
			this.Controls.Add(this.lie1);
			this.Controls.Add(this.lie4);
			this.Controls.Add(this.Move_Right);
			this.Controls.Add(this.Move_Left);
			this.Controls.Add(this.lblHead);
			this.Controls.Add(this.lieRight);
			this.Controls.Add(this.lieBottom);
			this.Controls.Add(this.lieLeft);
			this.Controls.Add(this.lieTop);
			this.Name = "ctlHead1";
			this.Size = new System.Drawing.Size(192, 360);
			this.Load += new System.EventHandler(this.ctlHead1_Load);
			this.ResumeLayout(false);

		}

		private void lieBottom_Click(object sender, System.EventArgs e)
		{
			
		}

		private void ctlHead1_Load(object sender, System.EventArgs e)
		{
		
		}

		#region	"绑定事件"
		/// <summary>
		/// Each event is raised from the matching label's Click handler, with that label as sender.
		/// </summary>
		public event System.EventHandler Click_Left;
		public event System.EventHandler Click_Right;
		public event System.EventHandler Click_WorkNumSetup;
		public event System.EventHandler Click_ParaSetup;
		public event System.EventHandler Click_CopyWorkNumSetup;
		public event System.EventHandler Click_PastWorkNumSetup;

		private void Move_Left_Click(object sender, System.EventArgs e)
		{
			// The null check skips raising when nothing is subscribed, which would otherwise throw
			// NullReferenceException.
			if(Click_Left!=null)
				Click_Left(sender,e);
		}
		private void Move_Right_Click(object sender, System.EventArgs e)
		{
			if(Click_Right!=null)
				Click_Right(sender,e);
		}
		private void WorkNumSetup_Click(object sender, System.EventArgs e)
		{
			if(Click_WorkNumSetup!=null)
				Click_WorkNumSetup(sender,e);
		}
		private void MainParaSetup_Click(object sender, System.EventArgs e)
		{
			if(Click_ParaSetup!=null)
				Click_ParaSetup(sender,e);
		}
		private void lblCopy_Click(object sender, System.EventArgs e)
		{
			if(Click_CopyWorkNumSetup!=null)
				Click_CopyWorkNumSetup(sender,e);
		}
		private void lblPast_Click(object sender, System.EventArgs e)
		{
			if(Click_PastWorkNumSetup!=null)
				Click_PastWorkNumSetup(sender,e);
		}
		#endregion

	}
}
