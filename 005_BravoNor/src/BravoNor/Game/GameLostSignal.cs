using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The local player has lost the game.
	/// </summary>
	public class GameLostSignal : Signal<MatchResult>
	{
	}
}
