namespace Editor.UserControl
{
    public partial class frmDefineAidedAxis_AgnleLie : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pic = new System.Windows.Forms.PictureBox();
            this.rdo2 = new System.Windows.Forms.RadioButton();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // pic
            // 
            this.pic.BackColor = System.Drawing.Color.White;
            this.pic.Location = new System.Drawing.Point(12, 12);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(159, 183);
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            // 
            // rdo2
            // 
            this.rdo2.AutoSize = true;
            this.rdo2.BackColor = System.Drawing.Color.White;
            this.rdo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdo2.Location = new System.Drawing.Point(157, 14);
            this.rdo2.Name = "rdo2";
            this.rdo2.Size = new System.Drawing.Size(13, 12);
            this.rdo2.TabIndex = 1;
            this.rdo2.TabStop = true;
            this.rdo2.UseVisualStyleBackColor = false;
            // 
            // rdo1
            // 
            this.rdo1.AutoSize = true;
            this.rdo1.BackColor = System.Drawing.Color.White;
            this.rdo1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdo1.Location = new System.Drawing.Point(12, 14);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(13, 12);
            this.rdo1.TabIndex = 2;
            this.rdo1.TabStop = true;
            this.rdo1.UseVisualStyleBackColor = false;
            // 
            // frmDefineAidedAxis_AgnleLie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 239);
            this.Controls.Add(this.rdo1);
            this.Controls.Add(this.rdo2);
            this.Controls.Add(this.pic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDefineAidedAxis_AgnleLie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "夹角轴";
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pic;
        private System.Windows.Forms.RadioButton rdo2;
        private System.Windows.Forms.RadioButton rdo1;
    }
}
