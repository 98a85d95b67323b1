/*
 * Turns a friend entry's two buttons into a request to show the chat with that friend and a
 * challenge invite to their persona id, logging the invite's outcome.
 */
using System;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	/// <summary>
	/// A friend's entry: chat opens the chat with the friend, challenge invites the friend to a
	/// game.
	/// </summary>
	public class FriendEntryMediator : Mediator
	{
		[Inject]
		public FriendEntryView View { get; set; }

		[Inject]
		public ChatShowViewSignal ChatShowViewSignal { get; set; }

		[Inject]
		public ChallengeInviteSignal ChallengeInviteSignal { get; set; }

		public override void OnRegister()
		{
			View.OnChatButtonClickedSignal.AddListener(OnChatButtonClicked);
			View.OnChallengeButtonClickedSignal.AddListener(OnChallengeButtonClicked);
		}

		public override void OnRemove()
		{
			View.OnChatButtonClickedSignal.RemoveListener(OnChatButtonClicked);
			View.OnChallengeButtonClickedSignal.RemoveListener(OnChallengeButtonClicked);
		}

		private void OnChatButtonClicked()
		{
			ChatShowViewSignal.Dispatch(View.FriendRecord);
		}

		private void OnChallengeButtonClicked()
		{
			ChallengeInviteSignal.Dispatch(View.FriendRecord.PersonaId, OnChallengeSent);
		}

		private void OnChallengeSent(Carrot.Command command)
		{
			// FriendRecord is read when the command completes, so the logged name is that of the
			// entry's record at that moment.
			IxlaRiaLog.Log("Challenge to " + View.FriendRecord.DisplayName + ": " + command.Status);
		}
	}
}
