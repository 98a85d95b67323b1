/*
 * Connects the profile view to the shared chat controller. Challenge and remove clicks go to the
 * controller, and the title is refreshed whenever the friend record is set. The view closes when a
 * friend is removed or the challenge screen becomes visible. OnRemove detaches the same handlers.
 */
using System;

namespace IxlaRia
{
	public class PlayerProfileMediator : ScreenMediator
	{
		[Inject]
		public PlayerProfileView View { get; set; }

		[Inject]
		public PlayerChatController Controller { get; set; }

		[Inject]
		public FriendRemoveSignal FriendRemoveSignal { get; set; }

		[Inject]
		public ChallengeScreenVisibleSignal ChallengeScreenVisibleSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnChallengeButtonClickedSignal.AddListener(new Action(this.OnChallengeButtonClicked));
			this.View.OnRemoveButtonClickedSignal.AddListener(new Action(this.OnRemoveButtonClicked));
			this.View.OnFriendRecordSetSignal.AddListener(new Action(this.OnFriendRecordSet));
			this.ChallengeScreenVisibleSignal.AddListener(new Action(this.OnChallengeScreenShown));
			this.FriendRemoveSignal.AddListener(new Action<FriendRecord>(this.OnFriendRemoved));
			// Run once directly in case the record was assigned before registration.
			this.OnFriendRecordSet();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			this.FriendRemoveSignal.RemoveListener(new Action<FriendRecord>(this.OnFriendRemoved));
			this.View.OnFriendRecordSetSignal.RemoveListener(new Action(this.OnFriendRecordSet));
			this.View.OnChallengeButtonClickedSignal.RemoveListener(new Action(this.OnChallengeButtonClicked));
			this.View.OnRemoveButtonClickedSignal.RemoveListener(new Action(this.OnRemoveButtonClicked));
			if (this.ChallengeScreenVisibleSignal != null)
			{
				this.ChallengeScreenVisibleSignal.RemoveListener(new Action(this.OnChallengeScreenShown));
			}
		}

		private void OnFriendRecordSet()
		{
			if (this.View.FriendRecord == null)
			{
				return;
			}
			this.View.SetTitleText(this.View.FriendRecord.DisplayName);
			// Remove is disabled for every friend that is not an anonymous friend; for anonymous
			// ones the button is left as it is.
			if (!this.View.FriendRecord.IsAnonymousFriend)
			{
				this.View.DisableRemoveFriend();
			}
		}

		private void OnRemoveButtonClicked()
		{
			this.Controller.RemoveFriend(this.View.FriendRecord);
		}

		private void OnChallengeButtonClicked()
		{
			this.Controller.ChallengePlayer(this.View.FriendRecord);
		}

		private void OnFriendRemoved(FriendRecord friend)
		{
			// Closes on any friend removal, not only when the removed friend is the one shown.
			this.View.Close();
		}

		private void OnChallengeScreenShown()
		{
			this.View.Close();
		}
	}
}
