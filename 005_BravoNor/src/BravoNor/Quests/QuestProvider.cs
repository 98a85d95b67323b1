using System.Collections.Generic;
using BravoNor.Core.Services;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quests offered to the player: the quest of the linear quest progression the player has
	/// reached (its tags), once loaded; an offered quest is active until the player completes it.
	/// </summary>
	public class QuestProvider
	{
		[Inject]
		public HeroesQuestSettings HeroesQuestSettings { private get; set; }

		[Inject]
		public QuestUtils QuestUtils { private get; set; }

		[Inject]
		public QuestDataService QuestDataService { private get; set; }

		[Inject]
		public QuestProgressProvider QuestProgressProvider { private get; set; }

		private readonly List<string> AvailableQuests = new List<string>();
		private bool Loaded;

		public virtual void LoadAvailableQuests()
		{
			AvailableQuests.Clear();
			int linearQuestProgress = QuestUtils.GetLinearQuestProgress();
			LinearQuestProgression progression = HeroesQuestSettings.GetActiveLocalQuestProgression();
			if (linearQuestProgress >= 0 && linearQuestProgress < progression.Quests.Count)
			{
				AvailableQuests.Add(progression.Quests[linearQuestProgress].Quest.name);
			}
			Loaded = true;
		}

		/// <summary>
		/// A new list each call: the offered quests the player has not completed.
		/// </summary>
		public virtual List<string> GetActiveQuests(string playerId)
		{
			if (!Loaded)
			{
				LoadAvailableQuests();
			}
			return AvailableQuests.FindAll(questId => QuestProgressProvider.GetPlayerQuestProgressionState(playerId, questId) != ProgressionState.Completed);
		}

		/// <summary>
		/// The gems the quest gives, by its reward tier.
		/// </summary>
		public virtual int GetQuestReward(string questId)
		{
			return HeroesQuestSettings.GetGemRewardForTier(QuestDataService.GetQuest(questId).RewardTier);
		}
	}
}
