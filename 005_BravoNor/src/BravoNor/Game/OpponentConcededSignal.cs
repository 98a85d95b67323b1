using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The opponent conceded the game.
	/// </summary>
	public class OpponentConcededSignal : Signal<MatchResult>
	{
	}
}
