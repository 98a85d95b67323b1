using BravoNor.Application;

namespace BravoNor.Social
{
	/// <summary>
	/// The start's social step: creates the social layer, hands it what the game saved for it and
	/// starts its services; the start goes on once Nimble's login has succeeded or failed.
	/// </summary>
	public class StartSocialServiceCommand : TimedCommand
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		protected override void OnExecute()
		{
			Retain();
			SocialService.Start(Release, OnNimbleInitializeFailedWithoutIdentity);
			SocialService.AddFriendRecordFilters();
			SocialService.NotifyAboutIdentityReconciliationHistory();
			SocialService.NotifyAboutFriendsInformationCache();
			SocialService.InitiateSocialComponents();
		}

		/// <summary>
		/// The social layer retries the login by itself; the game starts without social meanwhile.
		/// </summary>
		private void OnNimbleInitializeFailedWithoutIdentity()
		{
			CommandLogger.LogWarning("SOCIAL", "Nimble login failed, starting without social services for now");
			Release();
		}
	}
}
