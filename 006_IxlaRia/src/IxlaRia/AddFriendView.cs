using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// The screen for adding a friend by display name.
	/// </summary>
	public class AddFriendView : ScreenView
	{
		public InputField NameInput;
		public Button AddButton;
		public Text StatusText;

		public Signal OnAddButtonClickedSignal = new Signal();

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(AddButton, OnAddButtonClickedSignal);
			base.Awake();
		}
	}
}
