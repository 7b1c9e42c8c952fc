/*
 * A combo box that rewrites its own text through GetStringBySwapRate whenever the text has more
 * than one character, then puts the caret back near where it was.
 */
using System;
using System.Windows.Forms;
namespace PE.UserControl
{
	/// <summary>
	/// Summary description for clsCboGJ.
	/// </summary>
	public class clsCboGJ:System.Windows.Forms.ComboBox
	{
		public clsCboGJ()
		{
			this.TextChanged+=new EventHandler(clsCboGJ_TextChanged);
		}

		private void clsCboGJ_TextChanged(object sender, System.EventArgs e)
		{	
			// Any exception in the rewrite or caret steps is swallowed.
			try
			{
				string v=this.Text;
				//非空钢筋进行替换
				if(v.Length>1)
				{
					bool flag=false;
					// A value ending in "*6" whose length stays the same still gets its caret
					// moved back one.
					if(v.EndsWith("*6"))
						flag=true;

					string newValue=App.clsFunction.GetStringBySwapRate(v);
					int statrt=this.SelectionStart;
					// Detaching the handler keeps this assignment from running the rewrite again.
					this.TextChanged-=new EventHandler(clsCboGJ_TextChanged);
					this.Text=newValue;
					this.TextChanged+=new EventHandler(clsCboGJ_TextChanged);
					if(newValue.Length==v.Length)
					{
						this.SelectionStart=statrt;
						if(flag)
						{
							this.SelectionStart=statrt-1;
						}
					}
					else
					{
						// A changed length moves the caret back one from where it was, e.g. 5
						// becomes 4.
						this.SelectionStart=statrt-1;
					}
				}
			}
			catch{}
		}
	}
}
