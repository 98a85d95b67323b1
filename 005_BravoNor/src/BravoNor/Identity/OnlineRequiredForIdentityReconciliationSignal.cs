using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
	/// <summary>
	/// The player picked another identity while offline: switching needs the network.
	/// </summary>
	public class OnlineRequiredForIdentityReconciliationSignal : Signal
	{
	}
}
