/*
 * Profile screen with challenge and remove buttons and a title. Awake creates its signals and
 * binds them to the buttons, and setting FriendRecord dispatches a signal for the mediator to
 * refresh.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IxlaRia
{
	public class PlayerProfileView : ScreenView
	{
		[SerializeField]
		public Button ChallengeButton;
		[SerializeField]
		public Button RemoveButton;
		[SerializeField]
		public TextMeshProUGUI ProfileTitleText;

		public Signal OnChallengeButtonClickedSignal;
		public Signal OnRemoveButtonClickedSignal;
		public Signal OnFriendRecordSetSignal;
		private FriendRecord friendRecord;

		public FriendRecord FriendRecord
		{
			get
			{
				return this.friendRecord;
			}
			set
			{
				this.friendRecord = value;
				this.OnFriendRecordSetSignal.Dispatch();
			}
		}

		protected override void Awake()
		{
			base.Awake();
			// Created here, so mediators and callers must use these signals, including the
			// FriendRecord setter, only after Awake.
			this.OnFriendRecordSetSignal = new Signal();
			this.OnChallengeButtonClickedSignal = new Signal();
			this.OnRemoveButtonClickedSignal = new Signal();
			ViewUtils.BindSignalToButton(this.ChallengeButton, this.OnChallengeButtonClickedSignal);
			ViewUtils.BindSignalToButton(this.RemoveButton, this.OnRemoveButtonClickedSignal);
		}
		public void SetTitleText(string text)
		{
			this.ProfileTitleText.text = text;
		}

		public void DisableRemoveFriend()
		{
			// Disabling is one-way here; nothing in this view turns the remove button back on.
			this.RemoveButton.interactable = false;
		}

		protected override void OnDestroy()
		{
			this.ChallengeButton.onClick.RemoveAllListeners();
			this.RemoveButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}
	}
}
