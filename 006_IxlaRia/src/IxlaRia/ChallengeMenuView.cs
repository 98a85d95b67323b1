using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// The challenge menu for a friend: the title, the player's and the friend's speech bubbles,
	/// Challenge for the player's own challenge, Accept and Decline for one received.
	/// </summary>
	public class ChallengeMenuView : ScreenView
	{
		public Text TitleText;
		public Text PlayerBubbleText;
		public Text OpponentBubbleText;
		public Button ChallengeButton;
		public Button AcceptButton;
		public Button DeclineButton;

		public Signal OnChallengeButtonClickedSignal = new Signal();
		public Signal OnAcceptButtonClickedSignal = new Signal();
		public Signal OnDeclineButtonClickedSignal = new Signal();

		public FriendRecord FriendRecord { get; set; }

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(ChallengeButton, OnChallengeButtonClickedSignal);
			ViewUtils.BindSignalToButton(AcceptButton, OnAcceptButtonClickedSignal);
			ViewUtils.BindSignalToButton(DeclineButton, OnDeclineButtonClickedSignal);
			base.Awake();
		}

		public void ShowAnswerButtons(bool received)
		{
			ChallengeButton.gameObject.SetActive(!received);
			AcceptButton.gameObject.SetActive(received);
			DeclineButton.gameObject.SetActive(received);
		}
	}
}
