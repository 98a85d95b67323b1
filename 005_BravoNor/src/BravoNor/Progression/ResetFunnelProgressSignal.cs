using strange.extensions.signal.impl;

namespace BravoNor.Progression
{
	/// <summary>
	/// Asks for the player's place in the first-time funnel to be forgotten.
	/// </summary>
	public class ResetFunnelProgressSignal : Signal
	{
	}
}
