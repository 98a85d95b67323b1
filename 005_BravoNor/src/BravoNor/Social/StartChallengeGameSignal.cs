using IxlaRia;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// A challenge the player and a friend both accepted is ready: the game starts the match against that friend.
	/// </summary>
	public class StartChallengeGameSignal : Signal<ChallengeState>
	{
	}
}
