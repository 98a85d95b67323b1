using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace BravoNor.Quests
{
	/// <summary>
	/// Reads each quest from its data file, Resources/Data/Quests/QUEST_ID.json: the quest's fields
	/// and its events, each naming its kind by its EventId ("WinCriteria", "FeatureUnlock" ...)
	/// with that kind's fields.
	/// </summary>
	public class LocalResourceQuestDataService : QuestDataService
	{
		private static readonly Dictionary<string, Type> EventTypes = typeof(QuestEventConfig).Assembly.GetTypes()
			.Where(type => type.IsSubclassOf(typeof(QuestEventConfig)) && !type.IsAbstract)
			.ToDictionary(type => ((QuestEventConfig)Activator.CreateInstance(type)).EventId);

		private readonly Dictionary<string, QuestConfig> Quests = new Dictionary<string, QuestConfig>();

		public bool Exists(string questId)
		{
			return Resources.Load<TextAsset>(HeroesQuestSettings.QUESTS_PATH + questId) != null;
		}

		/// <summary>
		/// Null for a quest with no data file.
		/// </summary>
		public QuestConfig GetQuest(string questId)
		{
			QuestConfig quest;
			if (!Quests.TryGetValue(questId, out quest))
			{
				TextAsset file = Resources.Load<TextAsset>(HeroesQuestSettings.QUESTS_PATH + questId);
				if (file == null)
				{
					return null;
				}
				JObject data = JObject.Parse(file.text);
				JArray events = (JArray)data["QuestEvents"];
				data.Remove("QuestEvents");
				quest = data.ToObject<QuestConfig>();
				foreach (JObject questEvent in events)
				{
					QuestEventConfig config = (QuestEventConfig)Activator.CreateInstance(EventTypes[(string)questEvent["EventId"]]);
					JsonConvert.PopulateObject(questEvent.ToString(), config);
					config.QuestId = quest.QuestId;
					quest.QuestEvents.Add(config);
				}
				Quests[questId] = quest;
			}
			return quest;
		}
	}
}
