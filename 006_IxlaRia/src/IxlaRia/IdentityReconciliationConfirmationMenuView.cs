using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// Asks the player to confirm the profile picked: the profile's name, a confirm and a back
	/// button. The player cannot force it closed.
	/// </summary>
	public class IdentityReconciliationConfirmationMenuView : ScreenView
	{
		public Text ProfileNameText;
		public Button ConfirmButton;
		public Button BackButton;

		public Signal OnConfirmButtonPressedSignal = new Signal();
		public Signal OnBackButtonPressedSignal = new Signal();

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(ConfirmButton, OnConfirmButtonPressedSignal);
			ViewUtils.BindSignalToButton(BackButton, OnBackButtonPressedSignal);
			base.Awake();
		}

		public void Setup(IdentityData data)
		{
			ProfileNameText.text = data.GetDisplayName();
		}

		public override bool CanForceClose()
		{
			return false;
		}
	}
}
