using strange.extensions.signal.impl;

namespace BravoNor.Progression
{
	/// <summary>
	/// Asks for the player's progress to be cleared.
	/// </summary>
	public class ClearPlayerProgressSignal : Signal
	{
	}
}
