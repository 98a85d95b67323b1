using strange.extensions.signal.impl;

namespace BravoNor.PVP
{
	/// <summary>
	/// Asks for a PvP match with the hero and deck the player has chosen.
	/// </summary>
	public class StartPvpMatchmakingSignal : Signal
	{
	}
}
