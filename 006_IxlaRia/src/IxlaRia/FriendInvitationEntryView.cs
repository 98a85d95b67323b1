using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// An invitation in the friends menu: who sent it, and the accept and decline buttons.
	/// </summary>
	public class FriendInvitationEntryView : View
	{
		public Text NameText;
		public Button AcceptButton;
		public Button DeclineButton;

		public Signal OnAcceptButtonClickedSignal = new Signal();
		public Signal OnDeclineButtonClickedSignal = new Signal();

		public FriendRecord FriendRecord { get; private set; }

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(AcceptButton, OnAcceptButtonClickedSignal);
			ViewUtils.BindSignalToButton(DeclineButton, OnDeclineButtonClickedSignal);
			base.Awake();
		}

		public void Setup(FriendRecord record)
		{
			FriendRecord = record;
			NameText.text = record.DisplayName;
		}
	}
}
