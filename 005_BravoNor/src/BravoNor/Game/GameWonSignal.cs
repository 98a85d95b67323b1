using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The local player has won the game.
	/// </summary>
	public class GameWonSignal : Signal<MatchResult>
	{
	}
}
