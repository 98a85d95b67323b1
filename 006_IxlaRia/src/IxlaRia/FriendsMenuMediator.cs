namespace IxlaRia
{
	/// <summary>
	/// Keeps the friends menu current: a friend's presence moves the friend between the online and
	/// offline lists, a fetched invitation is listed, a chat's unread count refreshes the entries;
	/// the add button opens the add-friend screen.
	/// </summary>
	public class FriendsMenuMediator : ScreenMediator
	{
		[Inject]
		public FriendsMenuView View { get; set; }

		[Inject]
		public FriendAddScreenShowSignal FriendAddScreenShowSignal { get; set; }

		[Inject]
		public FriendPresenceUpdatedSignal FriendPresenceUpdatedSignal { get; set; }

		[Inject]
		public FriendInviteReceivedSignal FriendInviteReceivedSignal { get; set; }

		[Inject]
		public OnChatUnreadMessageCountChangedSignal OnChatUnreadMessageCountChangedSignal { get; set; }

		[Inject]
		public FriendCameOnlineSignal FriendCameOnlineSignal { get; set; }

		[Inject]
		public FriendWentOfflineSignal FriendWentOfflineSignal { get; set; }

		[Inject]
		public FriendAddInvitationSignal FriendAddInvitationSignal { get; set; }

		[Inject]
		public OnUnreadMessageCountChangedNotificationSignal OnUnreadMessageCountChangedNotificationSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnAddFriendButtonClickedSignal.AddListener(FriendAddScreenShowSignal.Dispatch);
			FriendPresenceUpdatedSignal.AddListener(OnFriendPresenceUpdated);
			FriendInviteReceivedSignal.AddListener(FriendAddInvitationSignal.Dispatch);
			OnChatUnreadMessageCountChangedSignal.AddListener(OnUnreadCountChanged);
		}

		public override void OnRemove()
		{
			View.OnAddFriendButtonClickedSignal.RemoveListener(FriendAddScreenShowSignal.Dispatch);
			FriendPresenceUpdatedSignal.RemoveListener(OnFriendPresenceUpdated);
			FriendInviteReceivedSignal.RemoveListener(FriendAddInvitationSignal.Dispatch);
			OnChatUnreadMessageCountChangedSignal.RemoveListener(OnUnreadCountChanged);
			base.OnRemove();
		}

		private void OnFriendPresenceUpdated(FriendRecord friend)
		{
			if (friend.PresenceStatus.IsOnline)
			{
				FriendCameOnlineSignal.Dispatch(friend);
			}
			else
			{
				FriendWentOfflineSignal.Dispatch(friend);
			}
		}

		private void OnUnreadCountChanged(ChatLog log)
		{
			OnUnreadMessageCountChangedNotificationSignal.Dispatch();
		}
	}
}
