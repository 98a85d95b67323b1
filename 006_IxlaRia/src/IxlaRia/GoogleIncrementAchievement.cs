/*
 * Adds a step count to an incremental Google Play achievement, taking the id and the increment
 * from the signal's string and int payload.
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
	public class GoogleIncrementAchievementSignal : Signal<string, int>
	{
	}

	public class GoogleIncrementAchievementCommand : Command
	{
		[Inject]
		public string AchievementId { get; set; }

		[Inject]
		public int IncrementValue { get; set; }

		public override void Execute()
		{
			// Null when the active social platform is not Play Games, for example before
			// ActivateGoogleSocialPlatformCommand runs; then nothing is sent and nothing is
			// logged.
			var gpgPlatform = SPCSocial.Active as GooglePlayGames.PlayGamesPlatform;
			
			if (gpgPlatform != null)
			{
				gpgPlatform.IncrementAchievement(AchievementId, IncrementValue, (bool success) => 
				{
					IxlaRiaLog.Log("GoogleIncrementAchievementCommand AchievementId: "+AchievementId+" increment: "+IncrementValue+" success: "+success);
				});
			}
		}
	}
}
