/*
 * Unlocks achievements and opens the achievement menu through SocialService, but only while
 * Unity's Social.localUser reports an authenticated user. Each Achievement value is mapped to a
 * fixed platform identifier string before unlocking.
 */
using BravoNor.Engine;
using BravoNor.Social;
using UnityEngine;

namespace BravoNor.Common
{
	public class AchievementManager
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		/// <summary>
		/// Values with no case fall to default, which logs an error and returns an empty string.
		/// </summary>
		private string GetPlatformConstantForAchievement(Achievement achievement)
		{
			switch (achievement)
			{
				case Achievement.OutOfTheShadows:
				{
					return "ACHIEVEMENT_ID_OUT_OF_THE_SHADOWS";
				}
				case Achievement.SuperCoiffure:
				{
					return "ACHIEVEMENT_ID_SUPER_COIFFURE";
				}
				case Achievement.BackToTheGrave:
				{
					return "ACHIEVEMENT_ID_BACK_TO_THE_GRAVE";
				}
				case Achievement.MasterMulcher:
				{
					return "ACHIEVEMENT_ID_MASTER_MULCHER";
				}
				case Achievement.VegetationDomination:
				{
					return "ACHIEVEMENT_ID_VEGETATION_DOMINATION";
				}
				case Achievement.FiendishFeat:
				{
					return "ACHIEVEMENT_ID_FIENDISH_FEAT";
				}
				case Achievement.MeVsYou:
				{
					return "ACHIEVEMENT_ID_ME_VS_YOU";
				}
				case Achievement.Winning:
				{
					return "ACHIEVEMENT_ID_WINNING";
				}
				case Achievement.SoMuchDamage:
				{
					return "ACHIEVEMENT_ID_SO_MUCH_DAMAGE";
				}
				case Achievement.BarrelingAlong:
				{
					return "ACHIEVEMENT_ID_BARRELING_ALONG";
				}
				default:
				{
					Logger.LogError("SOCIAL", string.Format("No platform ID for achievement '{0}'", achievement));
					return string.Empty;
				}
			}
		}

		public bool VerifyUserAuthenticated()
		{
			// Both public actions check this first; when it is false they log a warning and return
			// without calling SocialService.
			return UnityEngine.Social.localUser.authenticated;
		}

		public void ShowAchievementUi()
		{
			if (!VerifyUserAuthenticated())
			{
				Logger.LogWarning("SOCIAL", "AchievementManager called when the player is not logged in to a service. Ignoring.");
				return;
			}

			SocialService.GoogleShowAchievementsMenu();
		}

		/// <summary>
		/// Returns early if the user is not authenticated, or if the achievement has no identifier
		/// (the mapping has already logged an error). Only then is the unlock logged and sent.
		/// </summary>
		public void Unlock(Achievement achievement)
		{
			if (!VerifyUserAuthenticated())
			{
				Logger.LogWarning("SOCIAL", "AchievementManager called when the player is not logged in to a service. Ignoring.");
				return;
			}

			string platformId = GetPlatformConstantForAchievement(achievement);

			if (string.IsNullOrEmpty(platformId))
			{
				return;
			}

			Logger.LogVerbose("SOCIAL", string.Format("Unlocking achievement {0} with id {1}", achievement, platformId));
			SocialService.GoogleUnlockAchievement(platformId);
		}
	}
}
