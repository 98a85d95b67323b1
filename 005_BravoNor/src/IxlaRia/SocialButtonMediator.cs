/*
 * Turns each social button click into a Toggle request on FriendScreenSetVisibilitySignal,
 * subscribing in OnRegister and unsubscribing in OnRemove.
 */
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class SocialButtonMediator : Mediator
	{
		#region Injected Dependencies

		[Inject]
		public SocialButtonView View { get; set; }

		[Inject]
		public FriendScreenSetVisibilitySignal FriendScreenSetVisibilitySignal { get; set; }

		#endregion
			
		#region Unity Lifecycle

		public override void OnRegister()
		{
			View.OnSocialButtonClickedSignal.AddListener(OnSocialButtonClicked);
		}

		#endregion

		private void OnSocialButtonClicked()
		{
			FriendScreenSetVisibilitySignal.Dispatch(new SocialViewVisibilityParams(SocialViewLayerAction.Toggle));
		}

		public override void OnRemove()
		{
			// Pairs with OnRegister, so a removed mediator stops reacting to clicks on its view.
			View.OnSocialButtonClickedSignal.RemoveListener(OnSocialButtonClicked);
		}
	}
}
