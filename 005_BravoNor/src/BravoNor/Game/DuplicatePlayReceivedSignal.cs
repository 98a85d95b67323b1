using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// A play of the opponent's arrived a second time.
	/// </summary>
	public class DuplicatePlayReceivedSignal : Signal
	{
	}
}
