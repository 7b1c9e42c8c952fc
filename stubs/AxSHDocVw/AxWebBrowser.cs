// Stands in for AxSHDocVw.AxWebBrowser (the Internet Explorer ActiveX control) of PE.From.frmView and
// frmShowWffs: a control that shows the local file it is sent to, a picture in a PictureBox, any other page
// in the WinForms WebBrowser.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Panel
	{
		private PictureBox m_Picture = new PictureBox();
		private WebBrowser m_Browser = new WebBrowser();

		public AxWebBrowser()
		{
			m_Picture.Dock = DockStyle.Fill;
			m_Browser.Dock = DockStyle.Fill;
			m_Picture.Visible = false;
			Controls.Add(m_Picture);
			Controls.Add(m_Browser);
		}

		/// <summary>Shows the file URL; the other arguments (flags, target frame, post data, headers) are not used for local files.</summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string t_ext = Path.GetExtension(URL).ToLower();
			bool t_isPicture = t_ext == ".gif" || t_ext == ".jpg" || t_ext == ".jpeg" || t_ext == ".bmp" || t_ext == ".png";
			m_Picture.Visible = t_isPicture;
			m_Browser.Visible = !t_isPicture;
			if (t_isPicture)
			{
				if (m_Picture.Image != null)
					m_Picture.Image.Dispose();
				// Read through the managed file API, which maps the program's Windows paths (MONO_IOMAP);
				// a missing picture leaves the view empty, as the browser shows no picture then.
				m_Picture.Image = File.Exists(URL) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(URL))) : null;
			}
			else
				m_Browser.Navigate(URL);
		}
	}
}
