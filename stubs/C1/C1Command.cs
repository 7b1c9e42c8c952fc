// Stands in for the ComponentOne C1Command docking tabs (C1.Win.C1Command.C1DockingTab / C1DockingTabPage) of
// frmWorkEditor, written from the project's callers: the WinForms TabControl/TabPage with the properties that
// form sets. The look-only settings (tab style, spacing, bold tab, tab list) are kept as given.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public enum TabStyleEnum { Rounded }

	public class C1DockingTab : TabControl, ISupportInitialize
	{
		public C1DockingTab() { ImageList = new ImageList(); }

		public BorderStyle BorderStyle { get; set; }
		public bool SelectedTabBold { get; set; }
		public bool ShowTabList { get; set; }
		public int TabAreaSpacing { get; set; }
		public int TabsSpacing { get; set; }
		public TabStyleEnum TabStyle { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			C1DockingTabPage page = e.Control as C1DockingTabPage;
			if (page != null) page.ShowImage();
		}
	}

	public class C1DockingTabPage : TabPage
	{
		private Image m_image;

		/// <summary>The picture on the page's tab.</summary>
		public Image Image { get { return m_image; } set { m_image = value; ShowImage(); } }

		public Color TabBackColor { get { return BackColor; } set { BackColor = value; } }

		internal void ShowImage()
		{
			TabControl tab = Parent as TabControl;
			if (m_image == null || tab == null || tab.ImageList == null) return;
			tab.ImageList.Images.Add(m_image);
			ImageIndex = tab.ImageList.Images.Count - 1;
		}
	}
}
