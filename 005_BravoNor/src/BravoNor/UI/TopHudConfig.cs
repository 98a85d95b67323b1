namespace BravoNor.UI
{
	/// <summary>
	/// What the top HUD shows and whether it takes input.
	/// </summary>
	public class TopHudConfig
	{
		public bool ShowGemCount;
		public bool ShowSilverCount;
		public bool ShowQuestsMarker;
		public bool ShowSettingsButton;
		public bool ShowChatIcon;
		public bool DisallowInteraction;

		/// <summary>
		/// The tab the settings open on.
		/// </summary>
		public int InitialSettingsTab;

		public static TopHudConfig HiddenConfig
		{
			get { return new TopHudConfig(); }
		}

		public static TopHudConfig VisibleConfig
		{
			get
			{
				return new TopHudConfig
				{
					ShowGemCount = true,
					ShowSilverCount = true,
					ShowQuestsMarker = true,
					ShowSettingsButton = true,
					ShowChatIcon = true
				};
			}
		}
	}
}
