using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// The screen for removing a friend; only friends met in the game can be removed here.
	/// </summary>
	public class RemoveFriendView : ScreenView
	{
		public Button RemoveButton;

		public Signal OnRemoveButtonClickedSignal = new Signal();

		public FriendRecord FriendRecord { get; set; }

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(RemoveButton, OnRemoveButtonClickedSignal);
			base.Awake();
		}

		public void SetRemoveButtonState(bool isAnonymousFriend)
		{
			if (RemoveButton != null)
			{
				RemoveButton.interactable = isAnonymousFriend;
			}
		}
	}
}
