// Stand-in for the Nimble SDK's friends service (friend lists, invitations) and its friends
// notification service. In memory for the run: relations and invitations exist between the personas
// this run knows, so an invitation is answered from who it was sent to; the other players' side of
// an invitation is played by the tests.
using System.Collections.Generic;
using System.Linq;

public class NimbleBridge_FriendsUser
{
	internal NimbleBridge_FriendsUser(string userId, string displayName)
	{
		UserId = userId;
		DisplayName = displayName;
	}

	public string UserId { get; private set; }
	public string DisplayName { get; private set; }
}

public class NimbleBridge_FriendsService
{
	public delegate void ResultCallback(NimbleBridge_Error error);
	public delegate void FriendshipCallback(bool isFriend, NimbleBridge_Error error);
	public delegate void FriendListCallback(int startIndex, int count, int totalCount, NimbleBridge_FriendsUser[] users, NimbleBridge_Error error);

	readonly HashSet<(string, string)> friendships = new HashSet<(string, string)>();
	readonly HashSet<(string from, string to)> invitations = new HashSet<(string, string)>();

	public static NimbleBridge_FriendsService GetComponent() { return NimbleBridgeRuntime.World.Friends; }

	static string Self { get { return NimbleBridgeRuntime.World.Nexus.PersonaId; } }

	static NimbleBridge_Error Check()
	{
		return NimbleBridgeRuntime.World.Nexus.IsReady ? null : new NimbleBridge_Error(1002, "Nexus not logged in", "Friends");
	}

	bool AreFriends(string a, string b) { return friendships.Contains((a, b)) || friendships.Contains((b, a)); }

	static NimbleBridge_FriendsUser User(string personaId)
	{
		var persona = NimbleBridgeRuntime.World.Nexus.Find(personaId);
		return new NimbleBridge_FriendsUser(personaId, persona != null ? persona.displayName : personaId);
	}

	void Answer(IEnumerable<string> ids, int startIndex, int count, FriendListCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Check();
			var all = error == null ? ids.ToList() : new List<string>();
			var page = all.Skip(startIndex).Take(count).Select(User).ToArray();
			callback(startIndex, count, all.Count, page, error ?? NimbleBridge_Error.None());
		});
	}

	public void FetchFriendListWithDisplayNames(int startIndex, int count, FriendListCallback callback)
	{
		Answer(friendships.Where(f => f.Item1 == Self || f.Item2 == Self).Select(f => f.Item1 == Self ? f.Item2 : f.Item1), startIndex, count, callback);
	}

	public void FetchInboundInvitations(int startIndex, int count, FriendListCallback callback)
	{
		Answer(invitations.Where(i => i.to == Self).Select(i => i.from), startIndex, count, callback);
	}

	void Act(ResultCallback callback, System.Func<NimbleBridge_Error> action)
	{
		NimbleBridgeRuntime.Later(() => callback(Check() ?? action() ?? NimbleBridge_Error.None()));
	}

	/// <summary>Invites a persona: INVITEE_IS_INVITER for oneself, INVITEE_ALREADY_FRIEND for a friend, USER_NOT_FOUND for an unknown id.</summary>
	public void SendInvitation(string userId, ResultCallback callback)
	{
		Act(callback, () =>
		{
			if (userId == Self)
				return new NimbleBridge_Error(400, "INVITEE_IS_INVITER", "Friends");
			if (AreFriends(Self, userId))
				return new NimbleBridge_Error(400, "INVITEE_ALREADY_FRIEND", "Friends");
			if (NimbleBridgeRuntime.World.Nexus.Find(userId) == null)
				return new NimbleBridge_Error(404, "USER_NOT_FOUND", "Friends");
			invitations.Add((Self, userId));
			return null;
		});
	}

	public void AcceptInvitation(string userId, ResultCallback callback)
	{
		Act(callback, () =>
		{
			if (!invitations.Remove((userId, Self)))
				return new NimbleBridge_Error(404, "INVITATION_NOT_FOUND", "Friends");
			friendships.Add((userId, Self));
			return null;
		});
	}

	public void DeclineInvitation(string userId, ResultCallback callback)
	{
		Act(callback, () => invitations.Remove((userId, Self)) ? null : new NimbleBridge_Error(404, "INVITATION_NOT_FOUND", "Friends"));
	}

	public void DeleteFriend(string userId, ResultCallback callback)
	{
		Act(callback, () => friendships.Remove((userId, Self)) | friendships.Remove((Self, userId)) ? null : new NimbleBridge_Error(404, "FRIEND_NOT_FOUND", "Friends"));
	}

	/// <summary>A player invites another (the other player's side, played by the tests).</summary>
	internal void Invite(string from, string to) { invitations.Add((from, to)); }

	/// <summary>A player accepts another's invitation (the other player's side, played by the tests).</summary>
	internal void Accept(string by, string inviter)
	{
		if (invitations.Remove((inviter, by)))
		{
			friendships.Add((inviter, by));
		}
	}

	public void CheckFriendship(string userId, FriendshipCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			var error = Check();
			callback(error == null && AreFriends(Self, userId), error ?? NimbleBridge_Error.None());
		});
	}
}

/// <summary>The friends notification socket: connecting answers whether it is up; notifications tell of invitations and friendships.</summary>
public class NimbleBridge_FriendsNotificationService
{
	public class FriendsNotification
	{
		public string fromDisplayName;
		public string fromPersonaId;
		public string type;
	}

	public delegate void ConnectionCallback(bool isConnected);
	public delegate void NotificationCallback(FriendsNotification notification);

	NotificationCallback notificationCallback;

	public static NimbleBridge_FriendsNotificationService GetComponent() { return NimbleBridgeRuntime.World.FriendsNotification; }

	public bool IsConnected { get; private set; }

	public void Connect(ConnectionCallback callback)
	{
		NimbleBridgeRuntime.Later(() =>
		{
			IsConnected = !NimbleBridgeRuntime.FailOnce("friends") && NimbleBridgeRuntime.World.Nexus.IsReady;
			callback(IsConnected);
		});
	}

	public void SetNotificationCallback(NotificationCallback callback) { notificationCallback = callback; }
}
