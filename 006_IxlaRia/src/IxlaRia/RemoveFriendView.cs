using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// The screen for removing a friend; only friends met in the game can be removed here.
	/// </summary>
	public class RemoveFriendView : ScreenView
	{
		public Button RemoveButton;

		public FriendRecord FriendRecord { get; set; }

		public void SetRemoveButtonState(bool isAnonymousFriend)
		{
			if (RemoveButton != null)
			{
				RemoveButton.interactable = isAnonymousFriend;
			}
		}
	}
}
