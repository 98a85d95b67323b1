/*
 * Mediator that forwards clicks on the social button view to FriendScreenToggleSignal. It
 * subscribes on register and unsubscribes on removal, so a removed view no longer dispatches.
 */
using AntLobby;
using strange.extensions.mediation.impl;


namespace IxlaRia
{
	public class SocialButtonMediator : Mediator
	{
		
		[Inject]
		public SocialButtonView View{ get; set;}
		
		[Inject]
		public FriendScreenToggleSignal FriendScreenToggleSignal {get;set;}
		
		public override void OnRegister()
		{
			View.OnSocialButtonClickedSignal.AddListener(OnSocialButtonClicked);	
		}
		
		private void OnSocialButtonClicked()
		{
			FriendScreenToggleSignal.Dispatch();
		}

		public override void OnRemove()
		{
			View.OnSocialButtonClickedSignal.RemoveListener(OnSocialButtonClicked);	
		}
	}
}
