using strange.extensions.mediation.impl;

namespace BravoNor.UI
{
	/// <summary>
	/// The top HUD: gem and silver counters, the quests marker, the settings button and the chat
	/// icon; the mediator shows and enables them as the config in force says.
	/// </summary>
	public class HudView : View
	{
		public GemCounterView GemCounterView;
		public SilverCounterView SilverCounterView;
		public QuestButtonView QuestButtonView;
		public SettingsButtonView SettingsButton;
		public ChatIconView ChatIconView;

		public bool IsQuitting { get; private set; }

		private void OnApplicationQuit()
		{
			IsQuitting = true;
		}
	}
}
