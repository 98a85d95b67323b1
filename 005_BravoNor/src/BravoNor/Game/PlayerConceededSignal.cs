using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The local player conceded the game.
	/// </summary>
	public class PlayerConceededSignal : Signal<MatchResult>
	{
	}
}
