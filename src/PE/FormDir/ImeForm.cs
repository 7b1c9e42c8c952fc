/*
 * Each form that derives from this class calls clsAPI.ChangeHalfKey on its own window handle every
 * time it is activated.
 */
using System;

namespace PE.FormDir
{
	/// <summary>
	/// 输入窗体基类：窗体激活时将输入法切换到半角状态，使输入的数字与符号为半角字符。
	/// </summary>
	public class ImeForm : System.Windows.Forms.Form
	{
		public ImeForm()
		{
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			Project.clsAPI.ChangeHalfKey(this.Handle);
		}
	}
}
