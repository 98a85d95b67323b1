using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The inbound invitations were fetched into their database.
	/// </summary>
	public class OnInvitesFetchedSignal : Signal
	{
	}
}
