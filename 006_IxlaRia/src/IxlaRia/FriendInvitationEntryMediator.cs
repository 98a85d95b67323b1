/*
 * Answers one friend invitation through a named command started on IxlaRiaWrapper. Only on success
 * does it dispatch the signals that update the rest of the social screens.
 */
using NimbleCommands;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	/// <summary>
	/// An invitation's entry: accept makes the sender a friend (listed offline until the
	/// presence comes), decline drops it and fetches the invitations again; either way the entry
	/// goes and the count of invitations follows.
	/// </summary>
	public class FriendInvitationEntryMediator : Mediator
	{
		[Inject]
		public FriendInvitationEntryView View { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public FriendInviteAcceptedNotificationSignal FriendInviteAcceptedNotificationSignal { get; set; }

		[Inject]
		public FriendInviteDeclinedNotificationSignal FriendInviteDeclinedNotificationSignal { get; set; }

		[Inject]
		public FriendWentOfflineSignal FriendWentOfflineSignal { get; set; }

		[Inject]
		public FriendsFetchInvitesSignal FriendsFetchInvitesSignal { get; set; }

		public override void OnRegister()
		{
			View.OnAcceptButtonClickedSignal.AddListener(OnAcceptButtonClicked);
			View.OnDeclineButtonClickedSignal.AddListener(OnDeclineButtonClicked);
		}

		public override void OnRemove()
		{
			View.OnAcceptButtonClickedSignal.RemoveListener(OnAcceptButtonClicked);
			View.OnDeclineButtonClickedSignal.RemoveListener(OnDeclineButtonClicked);
		}

		private void OnAcceptButtonClicked()
		{
			// The record is captured now, so the callback reports on the clicked invitation even
			// if the view later holds another record.
			FriendRecord friend = View.FriendRecord;
			IxlaRiaWrapper.StartNimbleCommand("InvitationAccept", new NimbleCommand_Invitation_Accept(friend.PersonaId), command =>
			{
				// On failure nothing is dispatched, and the invitation entry stays as it is.
				if (command.IsSuccess)
				{
					FriendInviteAcceptedNotificationSignal.Dispatch(friend.PersonaId);
					FriendWentOfflineSignal.Dispatch(friend);
				}
			});
		}

		private void OnDeclineButtonClicked()
		{
			string personaId = View.FriendRecord.PersonaId;
			IxlaRiaWrapper.StartNimbleCommand("InvitationDecline", new NimbleCommand_Invitation_Decline(personaId), command =>
			{
				if (command.IsSuccess)
				{
					FriendInviteDeclinedNotificationSignal.Dispatch(personaId);
					// The invitations are fetched again instead of this entry being removed here.
					FriendsFetchInvitesSignal.Dispatch();
				}
			});
		}
	}
}
