/*
 * Shows a small fixed tool window, centred on screen, with no control box. It holds one progress
 * bar that fills its 336 by 24 client area. Callers set the caption with SetTitle, the range with
 * ItemCount (from 1 up to the given value) and the position with ItemValue, which repaints at
 * once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.NetLock
{
    public class frmWarn : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ProgressBar PB;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmWarn()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }
        public void SetTitle(string p_str)
        { 
            this.Text = p_str;
        }
        public int ItemCount
        {
            set 
            { 
                // Minimum is fixed at 1, so the ItemValue setter must be given a value from 1 to
                // Maximum. ProgressBar throws ArgumentOutOfRangeException otherwise, for example
                // for 0.
                PB.Minimum =1;
                PB.Maximum = value;
            }
        
        }

        public int ItemValue
        {
            set 
            { 
                PB.Value = value;
                // Refresh repaints at once, so the bar updates even while the caller keeps the UI
                // thread busy with its work.
                this.Refresh();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose. On the finalizer
            // path, base.Dispose alone runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.PB = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // PB
            this.PB.Location = new System.Drawing.Point(0, 0);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(336, 24);
            this.PB.TabIndex = 3;
            this.PB.Click += new System.EventHandler(this.PB_Click);
            // frmWarn
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(336, 24);
            this.ControlBox = false;
            this.Controls.Add(this.PB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmWarn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在。。。";
            this.Load += new System.EventHandler(this.frmWarn_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private void frmWarn_Load(object sender, System.EventArgs e)
        {
            
        }

        private void PB_Click(object sender, System.EventArgs e)
        {
        
        }
    }
}
