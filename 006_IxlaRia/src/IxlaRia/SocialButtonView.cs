/*
 * View that turns clicks on its assigned Button into a parameterless Signal that mediators listen
 * to.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class SocialButtonView : View
	{
		[SerializeField]
		public Button SocialButton;
		
		private Signal SocialButtonClickedSignal;
		
		public Signal OnSocialButtonClickedSignal
		{
			get{
				return SocialButtonClickedSignal;
			}
		}
		
		protected override void Awake ()
		{
			// The signal exists only after Awake. If no button is assigned, the signal is still
			// created but never dispatched.
			SocialButtonClickedSignal = new Signal();		
			
			if(SocialButton != null) 
			{
				SocialButton.onClick.AddListener(SocialButtonClickEvent);
			}
		}
		
		void SocialButtonClickEvent()
		{
			SocialButtonClickedSignal.Dispatch();
		}
		
		protected override void OnDestroy(){
			if(SocialButton != null)
			{
				// Clears every onClick listener on the button, not only this view's.
				SocialButton.onClick.RemoveAllListeners();
			}
			
			base.OnDestroy();
		}
		
	}
}
