/*
 * Connects the view's two button signals straight to controller methods while the view is
 * registered. OnRemove removes the same method groups, which match because delegates to one method
 * on one target compare equal. It calls base last, the reverse of OnRegister.
 */
namespace IxlaRia
{
	/// <summary>
	/// Confirm loads the profile picked; back returns to the list.
	/// </summary>
	public class GameIdentityReconciliationConfirmationMenuMediator : ScreenMediator
	{
		[Inject]
		public GameIdentityReconciliationConfirmationMenuView View { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnConfirmButtonPressedSignal.AddListener(Controller.LoadSelectedProfile);
			View.OnBackButtonPressedSignal.AddListener(Controller.GoBackToIdentityReconciliationScreen);
		}

		public override void OnRemove()
		{
			View.OnConfirmButtonPressedSignal.RemoveListener(Controller.LoadSelectedProfile);
			View.OnBackButtonPressedSignal.RemoveListener(Controller.GoBackToIdentityReconciliationScreen);
			base.OnRemove();
		}
	}
}
