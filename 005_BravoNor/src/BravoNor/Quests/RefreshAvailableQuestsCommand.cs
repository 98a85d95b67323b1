/*
 * The list is reloaded before anything is read, so a quest opened by a linear tag set just before
 * shows up now. Each new quest is set Active and saved before its popup and telemetry, so a later
 * refresh skips it.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Multiplayer.Identity;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
	/// <summary>
	/// Reloads the quests offered to the player; each one the player has not seen yet (state None)
	/// gets its new-quest popup queued and becomes active.
	/// </summary>
	public class RefreshAvailableQuestsCommand : HeroesCommand
	{
		[Inject] public AuthedIdentityProvider IdentityProvider { private get; set; }
		[Inject] public QuestProvider QuestProvider { private get; set; }
		[Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }
		[Inject] public ShowNewQuestPopupSignal ShowNewQuestPopupSignal { private get; set; }
		[Inject] public SendCopernicusQuestEventSignal SendCopernicusQuestEventSignal { private get; set; }

		public override void Execute()
		{
			string playerId = IdentityProvider.GetIdentity();
			// LoadAvailableQuests rebuilds the offered list from the player's linear quest
			// progress.
			QuestProvider.LoadAvailableQuests();
			foreach (string questId in QuestProvider.GetActiveQuests(playerId))
			{
				// A quest that is already Active is offered again but gets no second popup or
				// event.
				if (QuestProgressProvider.GetPlayerQuestProgressionState(playerId, questId) == ProgressionState.None)
				{
					QuestProgressProvider.SetPlayerQuestProgressionState(playerId, questId, ProgressionState.Active);
					CommandLogger.LogDebug("QUESTS", "New quest: " + questId);
					ShowNewQuestPopupSignal.Dispatch(questId);
					SendCopernicusQuestEventSignal.Dispatch(new CopernicusQuestEvent { QuestId = questId, State = ProgressionState.Active });
				}
			}
		}
	}
}
