namespace IxlaRia
{
	/// <summary>
	/// The profile list of the view type T: load opens the confirmation, then the list closes.
	/// </summary>
	public class BaseIdentityReconciliationMenuMediator<T> : ScreenMediator where T : IdentityReconciliationMenuView
	{
		[Inject]
		public T View { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnLoadProfileButtonPressedSignal.AddListener(OnLoadProfileButtonClicked);
		}

		public override void OnRemove()
		{
			View.OnLoadProfileButtonPressedSignal.RemoveListener(OnLoadProfileButtonClicked);
			base.OnRemove();
		}

		private void OnLoadProfileButtonClicked()
		{
			Controller.DisplayConfirmationDialog();
			View.Close();
		}
	}
}
