using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
	/// <summary>
	/// The players' progression on their quests (each quest's state and the progress on its
	/// events), kept by player and quest id in the "QuestProgress" file; every change is saved.
	/// </summary>
	public class QuestProgressProvider : AbstractIdentityBasedPersister<Dictionary<string, Dictionary<string, QuestProgression>>>
	{
		private Dictionary<string, Dictionary<string, QuestProgression>> Progress;

		protected override string GetFileName()
		{
			return "QuestProgress";
		}

		private Dictionary<string, Dictionary<string, QuestProgression>> AllProgress
		{
			get
			{
				if (Progress == null)
				{
					Progress = LoadOrCreate();
				}
				return Progress;
			}
		}

		private QuestProgression Find(string playerId, string questId)
		{
			Dictionary<string, QuestProgression> quests;
			QuestProgression progression;
			return AllProgress.TryGetValue(playerId, out quests) && quests.TryGetValue(questId, out progression) ? progression : null;
		}

		private QuestProgression FindOrAdd(string playerId, string questId)
		{
			Dictionary<string, QuestProgression> quests;
			if (!AllProgress.TryGetValue(playerId, out quests))
			{
				quests = new Dictionary<string, QuestProgression>();
				AllProgress[playerId] = quests;
			}
			QuestProgression progression;
			if (!quests.TryGetValue(questId, out progression))
			{
				progression = new QuestProgression();
				quests[questId] = progression;
			}
			return progression;
		}

		/// <summary>
		/// None for a quest the player has no progression on.
		/// </summary>
		public virtual ProgressionState GetPlayerQuestProgressionState(string playerId, string questId)
		{
			QuestProgression progression = Find(playerId, questId);
			return progression != null ? progression.State : ProgressionState.None;
		}

		/// <summary>
		/// The progress on each event of the quest that has any; empty when there is none.
		/// </summary>
		public virtual List<QuestEventProgression> GetPlayerQuestProgress(string playerId, string questId)
		{
			QuestProgression progression = Find(playerId, questId);
			return progression != null ? progression.EventProgress : new List<QuestEventProgression>();
		}

		public virtual void SetPlayerQuestProgressionState(string playerId, string questId, ProgressionState state)
		{
			FindOrAdd(playerId, questId).State = state;
			Write(AllProgress);
		}

		/// <summary>
		/// Adds amount to the progress on the quest's event.
		/// </summary>
		public virtual void AddPlayerQuestProgress(string playerId, string questId, string eventName, int amount)
		{
			List<QuestEventProgression> events = FindOrAdd(playerId, questId).EventProgress;
			QuestEventProgression progression = events.Find(evt => evt.EventName == eventName);
			if (progression == null)
			{
				progression = new QuestEventProgression { EventName = eventName };
				events.Add(progression);
			}
			progression.Progress += amount;
			Write(AllProgress);
		}

		/// <summary>
		/// Forgets every player's progression on every quest.
		/// </summary>
		public virtual void UnsafeClearAllProgress()
		{
			AllProgress.Clear();
			Write(AllProgress);
		}
	}
}
