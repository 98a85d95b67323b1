/*
 * Social button view that creates its click signal in Awake and, when a button is assigned,
 * forwards each click to it. OnSocialButtonClickedSignal exposes the signal through a getter only,
 * so listeners can subscribe but can't replace it.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class SocialButtonView : strange.extensions.mediation.impl.View
	{
		#region Unity Editor params

		[SerializeField]
		public Button SocialButton;

		#endregion
			
		private Signal SocialButtonClickedSignal;
		public Signal OnSocialButtonClickedSignal { get { return SocialButtonClickedSignal; } }

		#region Unity Lifecycle
		protected override void Awake()
		{
			SocialButtonClickedSignal = new Signal();
			if (SocialButton != null)
			{
				SocialButton.onClick.AddListener(SocialButtonClickEvent);
			}
		}
		#endregion

		private void SocialButtonClickEvent()
		{
			SocialButtonClickedSignal.Dispatch();
		}

		protected override void OnDestroy()
		{
			// Clears the onClick listener added in Awake.
			SocialButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}
	}
}
