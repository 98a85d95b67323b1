using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// An inbound friend invitation was added to the invitations database.
	/// </summary>
	public class FriendInviteReceivedSignal : Signal<FriendRecord>
	{
	}
}
