using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the friends and invitations again.
	/// </summary>
	public class InitiateRefetchOfSocialDataSignal : Signal
	{
	}
}
