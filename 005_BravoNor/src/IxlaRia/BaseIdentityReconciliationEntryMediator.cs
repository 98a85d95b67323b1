using strange.extensions.mediation.impl;

namespace IxlaRia
{
	/// <summary>
	/// Forwards a tap on a profile entry of the view type T to the controller as the selected
	/// identity.
	/// </summary>
	public class BaseIdentityReconciliationEntryMediator<T> : Mediator where T : IdentityReconciliationEntryView
	{
		[Inject]
		public T View { get; set; }

		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		public override void OnRegister()
		{
			View.OnAcceptIdentityButtonPressedSignal.AddListener(OnAcceptIdentityButtonClicked);
		}

		public override void OnRemove()
		{
			View.OnAcceptIdentityButtonPressedSignal.RemoveListener(OnAcceptIdentityButtonClicked);
		}

		private void OnAcceptIdentityButtonClicked()
		{
			Controller.SetSelectedIdentity(View.IdentityData);
		}
	}
}
