/*
 * Wires the friends menu to the rest of the social flow. The add button and received invitations
 * are forwarded by passing other signals' Dispatch methods as listeners, and any unread-count
 * change becomes a notification without data.
 */
namespace IxlaRia
{
	/// <summary>
	/// Keeps the friends menu current: a fetched invitation is listed, a chat's unread count
	/// refreshes the entries; the add button opens the add-friend screen.
	/// </summary>
	public class FriendsMenuMediator : ScreenMediator
	{
		[Inject]
		public FriendsMenuView View { get; set; }

		[Inject]
		public FriendAddScreenShowSignal FriendAddScreenShowSignal { get; set; }

		[Inject]
		public FriendInviteReceivedSignal FriendInviteReceivedSignal { get; set; }

		[Inject]
		public OnChatUnreadMessageCountChangedSignal OnChatUnreadMessageCountChangedSignal { get; set; }

		[Inject]
		public FriendAddInvitationSignal FriendAddInvitationSignal { get; set; }

		[Inject]
		public OnUnreadMessageCountChangedNotificationSignal OnUnreadMessageCountChangedNotificationSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			// The same signal's method group is passed on both add and remove, and such delegates
			// compare equal, so the removal in OnRemove finds the listener.
			View.OnAddFriendButtonClickedSignal.AddListener(FriendAddScreenShowSignal.Dispatch);
			FriendInviteReceivedSignal.AddListener(FriendAddInvitationSignal.Dispatch);
			OnChatUnreadMessageCountChangedSignal.AddListener(OnUnreadCountChanged);
		}

		public override void OnRemove()
		{
			View.OnAddFriendButtonClickedSignal.RemoveListener(FriendAddScreenShowSignal.Dispatch);
			FriendInviteReceivedSignal.RemoveListener(FriendAddInvitationSignal.Dispatch);
			OnChatUnreadMessageCountChangedSignal.RemoveListener(OnUnreadCountChanged);
			base.OnRemove();
		}

		private void OnUnreadCountChanged(ChatLog log)
		{
			// The changed log is not used; the notification carries no arguments.
			OnUnreadMessageCountChangedNotificationSignal.Dispatch();
		}
	}
}
