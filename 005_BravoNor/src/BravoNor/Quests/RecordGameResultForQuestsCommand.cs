/*
 * For each active quest, the game's result goes event by event. Each counting event below its goal
 * gets one more, and QuestProvider saves it at once. Only then is QuestUtils asked for the quest's
 * updated state. Completed quests are skipped, and so are those QuestUtils says cannot progress,
 * so their events stay as they are.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.GameOver;
using BravoNor.Multiplayer.Identity;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
	/// <summary>
	/// The game-over flow's first quest step: the game just ended counts on the active quests'
	/// events a game's end can fulfil (a game played for a feature unlock, a win that meets a win
	/// criteria's faction, game type, hero and colour), each up to its goal. A quest that moved on
	/// but is not done gets its progressed popup queued.
	/// </summary>
	public class RecordGameResultForQuestsCommand : HeroesCommand
	{
		[Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }
		[Inject] public AuthedIdentityProvider IdentityProvider { private get; set; }
		[Inject] public QuestProvider QuestProvider { private get; set; }
		[Inject] public QuestDataService QuestDataService { private get; set; }
		[Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }
		[Inject] public QuestUtils QuestUtils { private get; set; }
		[Inject] public GameConfig GameConfig { private get; set; }
		[Inject] public MatchType MatchType { private get; set; }
		[Inject] public HeroDataService HeroDataService { private get; set; }
		[Inject] public ShowQuestProgressedPopupSignal ShowQuestProgressedPopupSignal { private get; set; }

		public override void Execute()
		{
			string playerId = IdentityProvider.GetIdentity();
			// GetActiveQuests loads the offered quests on its first call, then leaves out those
			// the player has completed.
			foreach (string questId in QuestProvider.GetActiveQuests(playerId))
			{
				if (!QuestUtils.CanProgress(questId, playerId))
				{
					continue;
				}
				bool progressed = false;
				foreach (QuestEventConfig questEvent in QuestDataService.GetQuest(questId).QuestEvents)
				{
					// The goal check reads the progress stored before this game's add, so an event
					// gains at most one per game. An event at 2 of 3 goes to 3; at 3 of 3 it
					// stays.
					if (CountsThisGame(questEvent) && GetProgress(playerId, questId, questEvent.EventId) < questEvent.GetGoal())
					{
						QuestProgressProvider.AddPlayerQuestProgress(playerId, questId, questEvent.EventId, 1);
						progressed = true;
					}
				}
				// A quest this game made ready to complete gets no progressed popup;
				// CheckQuestCompletionCommand queues the complete popup for such a quest.
				if (progressed && QuestUtils.GetUpdatedProgressionState(questId, playerId) != ProgressionState.ReadyToComplete)
				{
					CommandLogger.LogDebug("QUESTS", "Quest progressed: " + questId);
					// False: this popup does not wait for a tap.
					ShowQuestProgressedPopupSignal.Dispatch(questId, false);
				}
			}
		}

		private int GetProgress(string playerId, string questId, string eventName)
		{
			// An event the player has no progress on yet counts as 0.
			var progression = QuestProgressProvider.GetPlayerQuestProgress(playerId, questId).Find(evt => evt.EventName == eventName);
			return progression != null ? progression.Progress : 0;
		}

		private bool CountsThisGame(QuestEventConfig questEvent)
		{
			// A feature-unlock event counts after every game, won or lost.
			if (questEvent is FeatureUnlockQuestEventConfig)
			{
				return true;
			}
			WinCriteriaQuestEventConfig winCriteria = questEvent as WinCriteriaQuestEventConfig;
			if (winCriteria == null || !GameOverFlowCoordinator.GameWon)
			{
				return false;
			}
			var selection = GameConfig.PlayerSelectionData;
			// Each criterion left at its open value (Faction None, GameType Any, empty hero, Color
			// None) passes. A PvP criterion needs a PvP match; any other set game type needs a
			// non-PvP match. The colour passes when the chosen hero's colour flags share at least
			// one bit with the criterion's.
			return (winCriteria.Faction == FactionType.None || winCriteria.Faction == selection.Faction)
				&& (winCriteria.GameType == GameType.Any || (winCriteria.GameType == GameType.PvP) == MatchType.IsPvp())
				&& (string.IsNullOrEmpty(winCriteria.HeroId) || winCriteria.HeroId == selection.HeroId)
				&& (winCriteria.Color == CardColor.None || (HeroDataService.GetHero(selection.HeroId).Colors & winCriteria.Color) != 0);
		}
	}
}
