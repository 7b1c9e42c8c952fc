namespace Project
{
	/// <summary>
	/// 帮助窗口状态，与 clsPub.ShowHelpViewState 比较
	/// </summary>
	public enum ShowHelpView
	{
		IsVisible = 1
	}
}
