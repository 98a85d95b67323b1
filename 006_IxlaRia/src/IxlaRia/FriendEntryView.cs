using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// A friend in the friends menu: the name and status, and the chat and challenge buttons.
	/// </summary>
	public class FriendEntryView : View
	{
		/// <summary>
		/// How the player can chat with the friend.
		/// </summary>
		public enum ChatInterfaceState
		{
			ChatNotAvailable,
			ChatOnPlatform,
			ChatOnline,
			ChatOffline
		}

		public Text NameText;
		public Text StatusText;
		public Button ChatButton;
		public Button ChallengeButton;

		public Signal OnChatButtonClickedSignal = new Signal();
		public Signal OnChallengeButtonClickedSignal = new Signal();

		public FriendRecord FriendRecord { get; private set; }

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(ChatButton, OnChatButtonClickedSignal);
			ViewUtils.BindSignalToButton(ChallengeButton, OnChallengeButtonClickedSignal);
			base.Awake();
		}

		public void Setup(FriendRecord record)
		{
			FriendRecord = record;
			NameText.text = record.DisplayName;
			StatusText.text = record.PresenceStatus.StatusID;
		}

		/// <summary>
		/// Chat opens here only while both can chat in the game and the friend is online.
		/// </summary>
		public void SetChatInterfaceState(ChatInterfaceState state)
		{
			ChatButton.interactable = state == ChatInterfaceState.ChatOnline;
		}

		public void UpdateChallengeButton(bool challengeable)
		{
			ChallengeButton.interactable = challengeable;
		}
	}
}
