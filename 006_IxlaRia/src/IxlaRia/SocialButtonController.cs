/*
 * Loads the social button view on the first show and keeps it; after that, show and hide only
 * toggle its GameObject. Hiding before any show does nothing.
 */
namespace IxlaRia
{
	public class SocialButtonController
	{
		private SocialButtonView SocialView;
		
		[Inject]
		public IScreenLoader ScreenLoader{ get; set; }
		
		public void ShowSocialButton()
		{
			if(SocialView == null)
			{
				SocialView = ScreenLoader.LoadView<SocialButtonView>(GlobalValues.SOCIAL_BUTTON_PREFAB);
			}
			
			if(SocialView == null)
			{
				return;
			}
			
			SocialView.gameObject.SetActive(true);		
		}
		
		public void HideSocialButton()
		{
			if(SocialView == null)
			{
				return;
			}
			
			SocialView.gameObject.SetActive(false);		
		}
	}
}
