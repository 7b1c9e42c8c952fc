/*
 * Shows a small progress window with no control box. Callers set Caption, then ItemCount, then
 * ItemValue for each step, and the Caption and ItemValue setters repaint at once so progress shows
 * while the caller keeps the UI thread busy.
 */
namespace Project
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmLoadState : Form
    {
        private ProgressBar PB;

        public string Caption
        {
            set
            {
                this.Text = value;
                this.Refresh();
            }
        }

        public int ItemCount
        {
            set
            {
                // With Minimum fixed at 1, ItemValue must stay between 1 and ItemCount, because
                // ProgressBar throws for values outside its range.
                this.PB.Minimum = 1;
                this.PB.Maximum = value;
            }
        }

        public int ItemValue
        {
            set
            {
                this.PB.Value = value;
                this.Refresh();
            }
        }

        private Container components = null;
        public frmLoadState()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PB = new ProgressBar();
            base.SuspendLayout();
            this.PB.Location = new Point(-1, -1);
            this.PB.Name = "PB";
            this.PB.Size = new Size(370, 0x17);
            this.PB.TabIndex = 0;
            base.AutoScaleBaseSize = new Size(6, 14);
            base.ClientSize = new Size(0x170, 0x15);
            base.ControlBox = false;
            base.Controls.Add(this.PB);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmLoadState";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "等待...";
            base.ResumeLayout(false);
        }
    }
 

}
