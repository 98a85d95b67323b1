/*
 * Network-unavailable screen: a Try Again button forwarded to OnTryAgainButtonClickedSignal, plus
 * the connection-gate response set by the show command for the mediator to resend.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class NotConnectedView : ScreenView
	{
		[SerializeField]
		public Button TryAgainButton;

		#region Signals
		public Signal OnTryAgainButtonClickedSignal;
		#endregion

		public SocialNetworkConnectionGateResponse Response { get; set; }

		#region Unity Lifecycle
		protected override void Awake()
		{
			base.Awake();
			OnTryAgainButtonClickedSignal = new Signal();
			ViewUtils.BindSignalToButton(TryAgainButton, OnTryAgainButtonClickedSignal);
		}

		protected override void OnDestroy()
		{
			// Clears the button binding made in Awake.
			TryAgainButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}
		#endregion
	}
}
