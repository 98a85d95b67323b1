/*
 * Connects the not-connected screen's Try Again button to the connection gate. It resends the
 * response stored on the view through SocialNetworkConnectionGateSignal, then closes the view.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class NotConnectedMediator : ScreenMediator
	{
		[Inject]
		public NotConnectedView View { get; set; }

		[Inject]
		public SocialNetworkConnectionGateSignal SocialNetworkConnectionGateSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnTryAgainButtonClickedSignal.AddListener(OnTryAgainButtonClicked);
		}

		private void OnTryAgainButtonClicked()
		{
			// Response is read from the view before the view is closed.
			SocialNetworkConnectionGateSignal.Dispatch(View.Response);
			View.Close();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnTryAgainButtonClickedSignal.RemoveListener(OnTryAgainButtonClicked);
		}
	}
}
