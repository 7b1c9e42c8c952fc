// Stands in for Crownwood.Magic.Controls.TabControl / TabPage (MagicLibrary.dll), the tab control of
// frmResultView, frmWorkSetup, frmProjectSum and frmSelectGuJKind: the WinForms TabControl/TabPage with
// the members those forms use.
using System;

namespace Crownwood.Magic.Controls
{
	public class TabControl : System.Windows.Forms.TabControl
	{
		private bool m_PositionTop = true;

		// Display flags the designers set; the WinForms tabs have no IDE frame, close button or scroll arrows of their own.
		public bool IDEPixelArea { get; set; }
		public bool ShowArrows { get; set; }
		public bool ShowClose { get; set; }

		/// <summary>The tabs sit along the top, or along the bottom when false.</summary>
		public bool PositionTop
		{
			get { return m_PositionTop; }
			set
			{
				m_PositionTop = value;
				Alignment = value ? System.Windows.Forms.TabAlignment.Top : System.Windows.Forms.TabAlignment.Bottom;
			}
		}

		/// <summary>Raised when another page is selected.</summary>
		public event EventHandler SelectionChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}
	}

	public class TabPage : System.Windows.Forms.TabPage
	{
		/// <summary>The text on the page's tab.</summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>Whether this page is the selected page of its tab control; setting true selects it.</summary>
		public bool Selected
		{
			get
			{
				System.Windows.Forms.TabControl t_tab = Parent as System.Windows.Forms.TabControl;
				return t_tab != null && t_tab.SelectedTab == this;
			}
			set
			{
				System.Windows.Forms.TabControl t_tab = Parent as System.Windows.Forms.TabControl;
				if (value && t_tab != null)
					t_tab.SelectedTab = this;
			}
		}
	}
}
