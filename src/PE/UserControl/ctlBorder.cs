/*
 * Draws a red outline around the control using four thin Label bars, one along each edge, rather
 * than any painting code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using PE;
using PE.Config;

namespace PE.UserControl
{
	/// <summary>
	/// ctlBorder 的摘要说明。
	/// </summary>
	public class ctlBorder : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lie_Top;
		private System.Windows.Forms.Label lie_Blow;
		private System.Windows.Forms.Label lie_Left;
		private System.Windows.Forms.Label lie_Right;

		

		private System.ComponentModel.Container components = null;

		public ctlBorder()
		{
			InitializeComponent();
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

		#region 组建生成的代码
		/// <summary>
		/// Each bar is 2 px thick and stops 2 px short of the corners: in the 248x24 control, the
		/// top and bottom bars run from x 2 to 246 and the side bars from y 2 to 22. Their anchors
		/// stretch them when the control is resized.
		/// </summary>
		private void InitializeComponent()
		{
			this.lie_Top = new System.Windows.Forms.Label();
			this.lie_Blow = new System.Windows.Forms.Label();
			this.lie_Left = new System.Windows.Forms.Label();
			this.lie_Right = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lie_Top
			// 
			this.lie_Top.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lie_Top.BackColor = System.Drawing.Color.Red;
			this.lie_Top.Location = new System.Drawing.Point(2, 0);
			this.lie_Top.Name = "lie_Top";
			this.lie_Top.Size = new System.Drawing.Size(244, 2);
			this.lie_Top.TabIndex = 0;
			// 
			// lie_Blow
			// 
			this.lie_Blow.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lie_Blow.BackColor = System.Drawing.Color.Red;
			this.lie_Blow.Location = new System.Drawing.Point(2, 22);
			this.lie_Blow.Name = "lie_Blow";
			this.lie_Blow.Size = new System.Drawing.Size(244, 2);
			this.lie_Blow.TabIndex = 1;
			// 
			// lie_Left
			// 
			this.lie_Left.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.lie_Left.BackColor = System.Drawing.Color.Red;
			this.lie_Left.Location = new System.Drawing.Point(0, 2);
			this.lie_Left.Name = "lie_Left";
			this.lie_Left.Size = new System.Drawing.Size(2, 20);
			this.lie_Left.TabIndex = 2;
			// 
			// lie_Right
			// 
			this.lie_Right.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lie_Right.BackColor = System.Drawing.Color.Red;
			this.lie_Right.Location = new System.Drawing.Point(246, 2);
			this.lie_Right.Name = "lie_Right";
			this.lie_Right.Size = new System.Drawing.Size(2, 20);
			this.lie_Right.TabIndex = 3;
			// 
			// ctlBorder
			// 
			this.Controls.Add(this.lie_Right);
			this.Controls.Add(this.lie_Left);
			this.Controls.Add(this.lie_Blow);
			this.Controls.Add(this.lie_Top);
			this.Name = "ctlBorder";
			this.Size = new System.Drawing.Size(248, 24);
			this.Load += new System.EventHandler(this.ctlBorder_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region 事件处理
	

		private void ctlBorder_Load(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
