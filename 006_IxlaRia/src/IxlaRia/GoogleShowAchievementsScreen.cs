/*
 * Opens the Google Play achievements UI when Play Games is the active social platform.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

using	SPCSocial = UnityEngine.Social;
using	SPCCSocial = UnityEngine.Social;


namespace IxlaRia
{
	public class GoogleShowAchievementsScreenSignal : Signal
	{
	}

	public class GoogleShowAchievementsScreenCommand : Command
	{
		public override void Execute()
		{
			var gpgPlatform = SPCSocial.Active as GooglePlayGames.PlayGamesPlatform;
			
			if (gpgPlatform != null)
			{
                gpgPlatform.ShowAchievementsUI();
            }
            // Logged even when the platform check fails and no UI opens.
            IxlaRiaLog.Log("GoogleShowAchievementsScreenCommand");
		}
	}
}
