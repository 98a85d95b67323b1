/*
 * Drives the challenge screen for one friend in one of two modes chosen at registration: answering
 * that friend's pending challenge, or preparing the player's own. Buttons dispatch invite, accept
 * or decline signals whose completion is only logged; the speech bubbles change through the
 * challenge status signal instead. Registering announces the screen as visible and, in
 * own-challenge mode only, tells the challenge manager the menu is preparing; removing always
 * tells it the menu has closed.
 */
namespace IxlaRia
{
	/// <summary>
	/// A challenge received from the friend is accepted or declined here; otherwise the menu
	/// prepares the player's own challenge, which Challenge sends. The title tells which, the
	/// bubbles follow the challenge's status.
	/// </summary>
	public class ChallengeMenuMediator : ScreenMediator
	{
		[Inject]
		public ChallengeMenuView View { get; set; }

		[Inject]
		public ChallengeManager ChallengeManager { get; set; }

		[Inject]
		public ILocalizer Localizer { get; set; }

		[Inject]
		public ChallengeScreenVisibleSignal ChallengeScreenVisibleSignal { get; set; }

		[Inject]
		public OnChallengeStatusChangedSignal OnChallengeStatusChangedSignal { get; set; }

		[Inject]
		public ChallengeInviteSignal ChallengeInviteSignal { get; set; }

		[Inject]
		public ChallengeAcceptSignal ChallengeAcceptSignal { get; set; }

		[Inject]
		public ChallengeDeclineSignal ChallengeDeclineSignal { get; set; }

		private bool Received;

		public override void OnRegister()
		{
			base.OnRegister();
			// Both conditions must hold, so a challenge received from a different friend, or any
			// other status, puts the menu in own-challenge mode. The value is fixed here and is
			// not recomputed when the status later changes.
			Received = ChallengeManager.CurrentStatus == ChallengeStatus.ChallengeReceived && ChallengeManager.CurrentPersonaID == View.FriendRecord.PersonaId;
			View.ShowAnswerButtons(Received);
			// The localized title is a format string into which the friend's display name is
			// placed.
			View.TitleText.text = string.Format(Localizer.GetLocalizedStringSafe(Received ? GlobalValues.InviteTitleText : GlobalValues.LocalTitleText), View.FriendRecord.DisplayName);
			View.OnChallengeButtonClickedSignal.AddListener(OnChallengeButtonClicked);
			View.OnAcceptButtonClickedSignal.AddListener(OnAcceptButtonClicked);
			View.OnDeclineButtonClickedSignal.AddListener(OnDeclineButtonClicked);
			OnChallengeStatusChangedSignal.AddListener(OnChallengeStatusChanged);
			if (Received)
			{
				View.OpponentBubbleText.text = Localizer.GetLocalizedStringSafe(GlobalValues.InviteOpponentReadyBubbleText);
			}
			else
			{
				// Only in own-challenge mode; in answer mode the opponent's bubble already shows
				// them as ready.
				ChallengeManager.OnChallengeMenuPreparing();
			}
			ChallengeScreenVisibleSignal.Dispatch();
		}

		public override void OnRemove()
		{
			View.OnChallengeButtonClickedSignal.RemoveListener(OnChallengeButtonClicked);
			View.OnAcceptButtonClickedSignal.RemoveListener(OnAcceptButtonClicked);
			View.OnDeclineButtonClickedSignal.RemoveListener(OnDeclineButtonClicked);
			OnChallengeStatusChangedSignal.RemoveListener(OnChallengeStatusChanged);
			ChallengeManager.OnChallengeMenuClosed();
			base.OnRemove();
		}

		private void OnChallengeButtonClicked()
		{
			ChallengeInviteSignal.Dispatch(View.FriendRecord.PersonaId, OnChallengeCommandDone);
		}

		private void OnAcceptButtonClicked()
		{
			ChallengeAcceptSignal.Dispatch(OnChallengeCommandDone);
		}

		private void OnDeclineButtonClicked()
		{
			ChallengeDeclineSignal.Dispatch(OnChallengeCommandDone);
		}

		/// <summary>
		/// Only logs the command's status; the view is updated by OnChallengeStatusChanged, not
		/// here.
		/// </summary>
		private void OnChallengeCommandDone(Carrot.Command command)
		{
			IxlaRiaLog.Log("Challenge menu: " + command.Status);
		}

		/// <summary>
		/// The player's request and the friend's answer, or the friend's request and the player's
		/// answer; a challenge the friend declines or cancels shows in the friend's bubble.
		/// </summary>
		private void OnChallengeStatusChanged(ChallengeState state)
		{
			// Statuses other than sent, accepted and declined leave both bubbles as they are.
			if (state.Status == ChallengeStatus.ChallengeSent)
			{
				View.PlayerBubbleText.text = Localizer.GetLocalizedStringSafe(GlobalValues.LocalPlayerReadyBubbleText);
			}
			else if (state.Status == ChallengeStatus.ChallengeAccepted)
			{
				// Who sent the challenge decides whose bubble shows the acceptance: in answer mode
				// it is the player's, otherwise the friend's.
				if (Received)
				{
					View.PlayerBubbleText.text = Localizer.GetLocalizedStringSafe(GlobalValues.InvitePlayerReadyBubbleText);
				}
				else
				{
					View.OpponentBubbleText.text = Localizer.GetLocalizedStringSafe(GlobalValues.LocalOpponentReadyBubbleText);
				}
			}
			else if (state.Status == ChallengeStatus.ChallengeDeclined)
			{
				View.OpponentBubbleText.text = Localizer.GetLocalizedStringSafe(GlobalValues.InviteOpponentDeclinedText);
			}
		}
	}
}
