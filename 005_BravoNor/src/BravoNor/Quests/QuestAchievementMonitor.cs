using BravoNor.Common;

namespace BravoNor.Quests
{
	/// <summary>
	/// Knows which achievement, if any, completing a quest unlocks (the quest settings).
	/// </summary>
	public class QuestAchievementMonitor
	{
		[Inject]
		public HeroesQuestSettings HeroesQuestSettings { private get; set; }

		public virtual Achievement? GetAchievementForQuest(string questId)
		{
			return HeroesQuestSettings.GetAchievementForQuest(questId);
		}
	}
}
