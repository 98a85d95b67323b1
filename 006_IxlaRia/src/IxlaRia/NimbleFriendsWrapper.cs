/*
 * Wraps the platform friends service and friends-notification service, both fetched once when the
 * wrapper is built. Invitation, friend and friendship calls pass straight through and answer
 * through their callbacks. Connecting and reconnecting both call Connect with OnConnected, which
 * logs the outcome and forwards it to the single connection callback set last.
 */
using System;

namespace IxlaRia
{
	/// <summary>
	/// Adapter over the platform friends and friends-notification services. The connection callback
	/// set last hears the next connect or reconnect.
	/// </summary>
	public class NimbleFriendsWrapper
	{
		private readonly NimbleBridge_FriendsService FriendsService;
		private readonly NimbleBridge_FriendsNotificationService NotificationService;
		/// <summary>
		/// A single slot: setting a callback replaces the previous one, and while the slot is null,
		/// connection results are only logged.
		/// </summary>
		private Action<bool> OnConnection;

		public NimbleFriendsWrapper()
		{
			FriendsService = NimbleBridge_FriendsService.GetComponent();
			NotificationService = NimbleBridge_FriendsNotificationService.GetComponent();
		}

		public void SetOnConnectionCallback(Action<bool> callback)
		{
			OnConnection = callback;
		}

		public void SetNotificationCallback(NimbleBridge_FriendsNotificationService.NotificationCallback callback)
		{
			NotificationService.SetNotificationCallback(callback);
		}

		public void ConnectToFriendsNotificationService()
		{
			NotificationService.Connect(OnConnected);
		}

		public void ReconnectToFriendsNotificationService()
		{
			// Uses the same Connect call and handler as the first connection.
			NotificationService.Connect(OnConnected);
		}

		private void OnConnected(bool isConnected)
		{
			IxlaRiaLog.Log(isConnected ? "=> Nimble Friends Notifications Connected" : "=> Nimble Friends Notifications NOT Connected");
			if (OnConnection != null)
			{
				OnConnection(isConnected);
			}
		}

		public void FetchFriendListWithDisplayNames(int startIndex, int count, NimbleBridge_FriendsService.FriendListCallback callback)
		{
			FriendsService.FetchFriendListWithDisplayNames(startIndex, count, callback);
		}

		public void FetchInboundInvitations(int startIndex, int count, NimbleBridge_FriendsService.FriendListCallback callback)
		{
			FriendsService.FetchInboundInvitations(startIndex, count, callback);
		}

		public void SendInvitation(string userId, NimbleBridge_FriendsService.ResultCallback callback)
		{
			FriendsService.SendInvitation(userId, callback);
		}

		public void AcceptInvitation(string userId, NimbleBridge_FriendsService.ResultCallback callback)
		{
			FriendsService.AcceptInvitation(userId, callback);
		}

		public void DeclineInvitation(string userId, NimbleBridge_FriendsService.ResultCallback callback)
		{
			FriendsService.DeclineInvitation(userId, callback);
		}

		public void DeleteFriend(string userId, NimbleBridge_FriendsService.ResultCallback callback)
		{
			FriendsService.DeleteFriend(userId, callback);
		}

		public void CheckFriendship(string userId, NimbleBridge_FriendsService.FriendshipCallback callback)
		{
			FriendsService.CheckFriendship(userId, callback);
		}
	}
}
