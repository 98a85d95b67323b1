using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
	/// <summary>
	/// Asks for the current user (its counters) to be reset.
	/// </summary>
	public class ResetCurrentUserSignal : Signal
	{
	}
}
