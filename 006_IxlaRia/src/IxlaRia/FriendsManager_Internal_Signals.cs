/*
 * Payload-only signal types for friend events: three carry a FriendRecord, two carry a string, and
 * two carry no payload.
 */
using strange.extensions.signal.impl;
using Carrot;

namespace IxlaRia
{
	public class FriendCameOnlineSignal : Signal<FriendRecord>
	{
	}
	
	public class FriendWentOfflineSignal : Signal<FriendRecord>
	{
	}
	
	public class FriendAddInvitationSignal : Signal<FriendRecord>
	{
	}

	public class FriendInviteAcceptedNotificationSignal : Signal<string>
	{
	}
	
	public class FriendInviteDeclinedNotificationSignal : Signal<string>
	{
	}

	public class ForceUpdateFriendsAndInvitations : Signal
	{
	}

	public class OnUnreadMessageCountChangedNotificationSignal : Signal
	{
	}
}
