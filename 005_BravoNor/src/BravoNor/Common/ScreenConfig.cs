using BravoNor.Social;
using BravoNor.UI;

namespace BravoNor.Common
{
	/// <summary>
	/// How a screen wants the app around it while it is on top: the top-HUD config to apply (none
	/// leaves the HUD as it is), whether it fades in, and the presence to show friends.
	/// </summary>
	public class ScreenConfig
	{
		public TopHudConfig HudConfig;

		public bool UseFade;

		public HeroesPresenceKey Presence;
	}
}
