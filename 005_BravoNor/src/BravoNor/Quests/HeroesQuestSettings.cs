using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine.Data;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quest settings of Resources/Data/QuestSettings.json: the linear quest progression (each
	/// quest id with its tag, the quest's data in Data/Quests/), the gems a quest gives by its
	/// reward tier, and the achievement a quest unlocks.
	/// </summary>
	public class HeroesQuestSettings
	{
		public const string SETTINGS_PATH = "Data/QuestSettings";
		public const string QUESTS_PATH = "Data/Quests/";

		private JObject Settings;
		private LinearQuestProgression LinearQuestProgression;

		private JObject GetSettings()
		{
			if (Settings == null)
			{
				Settings = JObject.Parse(Resources.Load<TextAsset>(SETTINGS_PATH).text);
			}
			return Settings;
		}

		public virtual LinearQuestProgression GetActiveLocalQuestProgression()
		{
			if (LinearQuestProgression == null)
			{
				LinearQuestProgression = new LinearQuestProgression();
				foreach (JObject quest in GetSettings()["LinearQuests"])
				{
					LinearQuestProgression.Quests.Add(new LinearQuestProgression.LinearQuestMapping
					{
						Quest = Resources.Load<TextAsset>(QUESTS_PATH + (string)quest["Quest"]),
						Tag = (UserTag)Enum.Parse(typeof(UserTag), (string)quest["Tag"])
					});
				}
			}
			return LinearQuestProgression;
		}

		/// <summary>
		/// The gems for the tier; the highest tier's for a tier past the list.
		/// </summary>
		public virtual int GetGemRewardForTier(int rewardTier)
		{
			JArray rewards = (JArray)GetSettings()["GemRewardsByTier"];
			return (int)rewards[Math.Min(rewardTier, rewards.Count - 1)];
		}

		public virtual Achievement? GetAchievementForQuest(string questId)
		{
			JToken achievement = GetSettings()["Achievements"][questId];
			return achievement != null ? (Achievement)Enum.Parse(typeof(Achievement), (string)achievement) : (Achievement?)null;
		}
	}
}
