namespace BravoNor.UI
{
	/// <summary>
	/// The settings button; the settings open on InitialTab.
	/// </summary>
	public class SettingsButtonView : HudButtonView
	{
		public int InitialTab;

		public void SetInitialTab(int tab)
		{
			InitialTab = tab;
		}
	}
}
