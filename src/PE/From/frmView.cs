/*
 * A form that, when it loads, fills its client area with an embedded web browser and opens a local
 * HTML page under clsPub.Path, provided that file exists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using App;
using PE.FormDir;
using System.IO;
using Project;

namespace PE.From{
	public class frmView: ImeForm{
        private System.ComponentModel.Container components = null;
        private AxSHDocVw.AxWebBrowser m_WebBrow = new AxSHDocVw.AxWebBrowser();

        public frmView()
        {
            InitializeComponent();
        }

		protected override void Dispose(bool disposing){
			if(disposing){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent(){
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmView));
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(704, 381);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "clsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "clsView";
            this.Load += new System.EventHandler(this.clsView_Load);

		}
		#endregion

        /// <summary>
        /// The browser is docked and added in the Load handler, not in InitializeComponent. If the
        /// file is missing, navigation is skipped and the browser stays blank.
        /// </summary>
        private void clsView_Load(object sender, EventArgs e)
        {
            m_WebBrow.Dock = DockStyle.Fill;
            this.Controls.Add(m_WebBrow);
            string l_Filename = clsPub.Path + @"System\Ruler\Q-1-1.htm";
            if (File.Exists(l_Filename))
            {
                // Navigate takes its optional arguments by ref as objects, so they are boxed into
                // locals. The same empty-string object is passed for the last three arguments.
                object optional = 0;
                string Url = "";
                object oUrl = (object)Url;
                m_WebBrow.Navigate(l_Filename, ref optional, ref oUrl, ref oUrl, ref oUrl);
            }
        }
	}

}
