/*
 * Unlocks the achievement linked to a completed quest when the Achievements feature toggle is on,
 * logging each step on the QUESTS channel.
 */
namespace BravoNor.Quests
{
	using BravoNor.Common;
	using BravoNor.Engine;

	public class QuestAchievementUnlockChecker
	{
		/// <summary>
		/// Set by injection and readable only inside the class; all four must be assigned before a
		/// check runs.
		/// </summary>
		[Inject]
		public QuestAchievementMonitor QuestAchievementMonitor
		{
			private get;
			set;
		}

		[Inject]
		public BravoNor.Common.AchievementManager AchievementManager
		{
			private get;
			set;
		}

		[Inject]
		public BravoNor.Utilities.FeatureTogglesInterface Toggles
		{
			private get;
			set;
		}

		[Inject]
		public ChannelLogger Logger
		{
			private get;
			set;
		}

		public virtual void CheckUnlockForCompletedQuest(string questId)
		{
			Logger.LogVerbose("QUESTS", string.Format("Checking for achievement for quest '{0}'", (object) questId));
			// Checked first, so with the toggle off the monitor is never queried.
			if (!Toggles.IsEnabled("Achievements"))
			{
				Logger.LogVerbose("QUESTS", "Skipping due to achievement toggle being disabled");
				return;
			}
			var achievement = QuestAchievementMonitor.GetAchievementForQuest(questId);
			// Null means the quest has no linked achievement.
			if (achievement != null)
			{
				Logger.LogVerbose("QUESTS", string.Format("Unlocking achievement '{0}'", (object)achievement.Value));
				AchievementManager.Unlock(achievement.Value);
			}
			else
			{
				Logger.LogVerbose("QUESTS", string.Format("No achievement associated with '{0}'", (object)questId));
			}
		}
	}
}
