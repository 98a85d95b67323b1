/*
 * Shows and hides the social button view. The first show loads the view with no parent; later
 * calls only switch its GameObject on or off.
 */
namespace IxlaRia
{
	public class SocialButtonController
	{
		#region Injected Dependencies
		[Inject]
		public IScreenLoader ScreenLoader { get; set; }
		#endregion

		#region Private Variables
		SocialButtonView SocialView;
		#endregion

		#region Public Methods
		public void ShowSocialButton()
		{
			if (SocialView == null)
			{
				SocialView = ScreenLoader.LoadView<SocialButtonView>(PrefabPathConfigKey.SocialButton, null);
			}

			// If loading returns null, Show does nothing and the next call tries to load again.
			if (SocialView == null)
			{
				return;
			}

			SocialView.gameObject.SetActive(true);
		}

		public void HideSocialButton()
		{
			if (SocialView == null) // view isn't loaded
			{
				return;
			}

			SocialView.gameObject.SetActive(false);
		}
		#endregion
	}
}
