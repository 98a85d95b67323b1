/*
 * Builds a default Google Play Games client configuration, initializes the platform with it and
 * activates it as Social.Active, which the Google achievement and sign-in commands later cast to
 * PlayGamesPlatform.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace IxlaRia
{
	public class ActivateGoogleSocialPlatformCommand : Command
	{
		public override void Execute()
		{
			var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();
			GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);

			GooglePlayGames.PlayGamesPlatform.Activate();
			IxlaRiaLog.Log("ActivateGoogleSocialPlatformCommand");
		}
	}
}
