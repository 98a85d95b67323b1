using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The player accepted a friend invitation.
	/// </summary>
	public class FriendInviteAcceptedSignal : Signal<FriendRecord>
	{
	}
}
