namespace BravoNor.Common
{
	/// <summary>
	/// A screen view that takes the data its screen was opened with, and the screen.
	/// </summary>
	public interface ContextualScreenView
	{
		void SetContext(object context);

		void SetLoadableScreen(PrefabListLoadableScreenWithContext loadableScreen);
	}
}
