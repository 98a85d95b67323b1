/*
 * Unlocks a Google Play achievement whose id comes from the signal's string payload.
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
	public class GoogleUnlockAchievementSignal : Signal<string>
	{
	}

	public class GoogleUnlockAchievementCommand : Command
	{
		[Inject]
		public string AchievementId { get; set; }

		public override void Execute()
		{
			// 100.0 is full progress in Unity's Social.ReportProgress, which unlocks the
			// achievement; unlike the other Google commands there is no Play Games check.
			SPCSocial.ReportProgress(AchievementId, 100.0f, (bool success) => 
			{
				IxlaRiaLog.Log("GoogleUnlockAchievementCommand AchievementId: "+AchievementId+" success: "+success);
			});
		}
	}
}
