/*
 * Quest helper queries and debug setters built on the progress provider, quest data and user tags.
 * GetUpdatedProgressionState derives the progression state: it upgrades a progressable quest to
 * ReadyToComplete once every event's recorded progress reaches its goal. HasNewQuests and
 * CanProgress are built on it. The linear quest helpers treat the UserTag values from FTUE_Quest01
 * up to, but not including, FTUE_LinearQuestMax as a run of flags. They read the first unset flag
 * as the current progress and rewrite the whole run to set it.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using static BravoNor.Engine.Data.QuestProgression;
using BravoNor.Game;
using BravoNor.Identity;

namespace BravoNor.Quests
{
    public class QuestUtils
    {
        [Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }
        [Inject] public QuestDataService QuestDataService { private get; set; }
        [Inject] public HeroesQuestSettings HeroesQuestSettings { private get; set; }
        [Inject] public UserService UserService { private get; set; }
        [Inject] public QuestProvider QuestProvider { private get; set; }

        public virtual bool IsQuestCompleted(string questId, string playerId) 
        {
            ProgressionState state = QuestProgressProvider.GetPlayerQuestProgressionState(playerId, questId);
            return state == ProgressionState.Completed;
        }

        public virtual bool HasNewQuests(string playerId)
        {
            // A quest counts as new when its updated state is still None, and the first such quest
            // returns true.
            List<string> activeQUests = QuestProvider.GetActiveQuests(playerId);
            foreach (string questId in activeQUests)
            {
                if (GetUpdatedProgressionState(questId, playerId) == ProgressionState.None)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool IsFeatureUnlockQuest(string questId)
        {
            var quest = QuestDataService.GetQuest(questId);
            // Only this overload checks for a missing quest; the config overload reads QuestEvents
            // directly.
            if (quest == null)
            {
                return false;
            }

            return IsFeatureUnlockQuest(quest);
        }

        public virtual bool IsFeatureUnlockQuest(QuestConfig quest)
        {
            foreach (QuestEventConfig questEvent in quest.QuestEvents)
            {
                if (questEvent is FeatureUnlockQuestEventConfig)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual ProgressionState GetUpdatedProgressionState(string questId, string playerId)
        {
            ProgressionState currentState = QuestProgressProvider.GetPlayerQuestProgressionState(playerId, questId);
            // Quests already past the progressable states keep their stored state unchanged.
            if (IsProgressable(currentState))
            {
                QuestConfig quest = QuestDataService.GetQuest(questId);
                List<QuestEventProgression> progressions = QuestProgressProvider.GetPlayerQuestProgress(playerId, questId);

                // With no progress list at all, the stored state is returned as it is.
                if (progressions != null)
                {
                    foreach (QuestEventConfig questEvent in quest.QuestEvents)
                    {
                        int goal = questEvent.GetGoal();
                        // Progress is matched by EventName against the config's EventId, and an
                        // event with no matching entry counts as 0.
                        QuestEventProgression progression = progressions.Find(evt => evt.EventName == questEvent.EventId);
                        int progress = progression != null ? progression.Progress : 0;
                        if (progress < goal)
                        {
							return currentState;
                        }
                    }

                    // Reached only when no event fell short. For example, goals 3 and 5 with
                    // progress 3 and 6 give ReadyToComplete, and so does a quest with no events.
                    return ProgressionState.ReadyToComplete;
                }

            }

            return currentState;
        }

        public virtual bool CanProgress(string questId, string playerId)
        {
            ProgressionState state = GetUpdatedProgressionState(questId, playerId);
            // Uses the updated state, so a quest whose goals are all met reads as ReadyToComplete
            // and returns false here.
            return IsProgressable(state) == true;
        }

        public bool IsProgressable(ProgressionState currentState)
        {
            return currentState == ProgressionState.None || currentState == ProgressionState.Available ||
                   currentState == ProgressionState.Active;
        }

        /// <summary>
        /// Sums the raw Progress of every stored entry, without capping any entry at its event's
        /// goal.
        /// </summary>
        public virtual int GetTotalQuestProgress(string questId, string playerId)
        {    
            int progress = 0;
            List<QuestEventProgression> eventProgress = QuestProgressProvider.GetPlayerQuestProgress(playerId, questId); 
            foreach (QuestEventProgression questEvent in eventProgress)
            {
                progress += questEvent.Progress;
            }
            return progress;
        }

        public virtual int GetTotalQuestGoal(string questId)
        {
            QuestConfig quest = QuestDataService.GetQuest(questId);
            return GetTotalQuestGoal(quest);
        }

        /// <summary>
        /// Adds up every event's GetGoal; for two events with goals 3 and 5 the result is 8.
        /// </summary>
        public virtual int GetTotalQuestGoal(QuestConfig quest)
        {
            int goal = 0;            
            foreach (QuestEventConfig questEvent in quest.QuestEvents)
            {
                goal += questEvent.GetGoal();
            }
            
            return goal;
        }

        public virtual int GetLinearQuestProgress()
        {
            const UserTag min = UserTag.FTUE_Quest01; // Index 7
            const UserTag max = UserTag.FTUE_LinearQuestMax;
            UserTag id;
            // Walks the tags upward: if FTUE_Quest01 and the next tag are above zero and the third
            // tag is 0, the result is 2.
            for (id = min; (int)id < (int)max; id = (UserTag)((int)id + 1))
            {
                if (UserService.GetTagValue(id) <= 0)
                {
                    return (int)id - (int)min;
                }
            }
            // -1 means every tag in the range is above zero.
            return -1;
        }

        /// <summary>
        /// Changes user tags so that the progress bar will be at <paramref name="progress"/>.
        /// </summary>
        public virtual void UnsafeSetLinearQuestProgress(int progress)
        {
            const UserTag minQuestTag = UserTag.FTUE_Quest01;
            const UserTag maxTag = UserTag.FTUE_LinearQuestMax;
            // Tags below this one get 1 and the rest get 0, so progress 2 sets the first two tags.
            var endQuestState = (UserTag) ((int) minQuestTag + progress);

            // For all tags in the tag range, set their tag value such that they follow the linear-quest-state
            // representation.
            for (var state = minQuestTag; (int)state < (int)maxTag; state = (UserTag)((int)state + 1))
            {
                UnsafeSetTagValue(state, (int)state < (int)endQuestState ? 1 : 0);
            }
            UserService.Save();
        }

        private void UnsafeSetTagValue(UserTag userTag, int value)
        {
            int oldValue = UserService.GetTagValue(userTag);
            // The difference from the current value is passed to Tag rather than the target
            // itself; an old value of 3 and a target of 1 give -2.
            int valueFromAddition = value - oldValue;

            UserService.Tag(userTag, valueFromAddition);
            UserService.Save();
        }

        public virtual UserTag GetLinearQuestTag(string questId)
        {
            LinearQuestProgression questProgression = HeroesQuestSettings.GetActiveLocalQuestProgression();

            foreach (LinearQuestProgression.LinearQuestMapping weightedQuest in questProgression.Quests)
            {
                // Matching compares the quest asset's name with the quest id.
                if (weightedQuest.Quest.name == questId)
                {
                    return weightedQuest.Tag;
                }
            }
            // FTUE_LinearQuestMax doubles as the not-found result for a quest id that is missing
            // from the active progression.
            return UserTag.FTUE_LinearQuestMax;
        }

        public bool DoesQuestCompletionStartQuestToastQueue(string questId)
        {
            // True only when none of the quest's events could be completed in combat.
            return CantBeCompletedInCombat(questId);
        }

        private bool CantBeCompletedInCombat(string questId)
        {
            var quest = QuestDataService.GetQuest(questId);
            foreach (QuestEventConfig questEvent in quest.QuestEvents)
            {
                if (questEvent.CouldBeCompletedInCombat())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
