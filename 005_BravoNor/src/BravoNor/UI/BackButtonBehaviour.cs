namespace BravoNor.UI
{
	/// <summary>
	/// What the back button (Escape) does on a screen.
	/// </summary>
	public enum BackButtonBehaviour
	{
		None,
		MinimizeApp,
		ClosePopUp,
		GoToPreviousScreen,
		PromptDeleteDialog,
		PopToScreenName
	}
}
