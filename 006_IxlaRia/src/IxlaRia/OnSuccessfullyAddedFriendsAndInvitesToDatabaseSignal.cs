using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Friends and invitations were all fetched again.
	/// </summary>
	public class OnSuccessfullyAddedFriendsAndInvitesToDatabaseSignal : Signal
	{
	}
}
