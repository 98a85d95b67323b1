/*
 * Signs out of Play Games and disconnects the Nimble Google service, then reports the logout for
 * GOOGLE_PLAY.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

using	SPCSocial = UnityEngine.Social;
using	SPCCSocial = UnityEngine.Social;
using	AChievement	= UnityEngine.SocialPlatforms.IAchievement;
using	AchievementDescription = UnityEngine.SocialPlatforms.IAchievementDescription;

namespace IxlaRia
{
	public class GoogleSignOutSignal : Signal
	{
	}

	public class GoogleSignOutCommand : Command
	{
		[Inject]
		public LogoutFomSecondaryAuthenticatorSuccessfulSignal LogoutFomSecondaryAuthenticatorSuccessfulSignal { get; set; }


		public override void Execute()
		{
				var gpgPlatform = SPCSocial.Active as GooglePlayGames.PlayGamesPlatform;
				
				if (gpgPlatform != null)
				{
					gpgPlatform.SignOut();
					IxlaRiaWrapper.Instance.NimbleGoogleServiceWrapper.Disconnect();
				}
				IxlaRiaLog.Log("GoogleSignOutCommand");
				// Dispatched even when Play Games is not the active platform and nothing was
				// signed out.
				LogoutFomSecondaryAuthenticatorSuccessfulSignal.Dispatch(AuthenticatorKeys.GOOGLE_PLAY);
		}
	}
}
