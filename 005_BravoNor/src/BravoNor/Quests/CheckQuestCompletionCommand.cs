using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.Multiplayer.Identity;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Quests
{
	/// <summary>
	/// Completes the quest when the player has reached the goal of each of its events: the quest
	/// is completed (its linear tag set), its popup queued, its achievement unlocked and the
	/// telemetry told; then the quests offered are refreshed.
	/// </summary>
	public class CheckQuestCompletionCommand : HeroesCommand
	{
		[Inject] public string QuestId { private get; set; }
		[Inject] public bool TapThrough { private get; set; }
		[Inject] public AuthedIdentityProvider IdentityProvider { private get; set; }
		[Inject] public QuestUtils QuestUtils { private get; set; }
		[Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }
		[Inject] public UserService UserService { private get; set; }
		[Inject] public QuestAchievementUnlockChecker QuestAchievementUnlockChecker { private get; set; }
		[Inject] public ShowQuestCompletePopupSignal ShowQuestCompletePopupSignal { private get; set; }
		[Inject] public SendCopernicusQuestEventSignal SendCopernicusQuestEventSignal { private get; set; }
		[Inject] public RefreshAvailableQuestsSignal RefreshAvailableQuestsSignal { private get; set; }

		public override void Execute()
		{
			string playerId = IdentityProvider.GetIdentity();
			if (QuestUtils.GetUpdatedProgressionState(QuestId, playerId) != ProgressionState.ReadyToComplete)
			{
				return;
			}

			QuestProgressProvider.SetPlayerQuestProgressionState(playerId, QuestId, ProgressionState.Completed);
			UserTag linearTag = QuestUtils.GetLinearQuestTag(QuestId);
			if (linearTag != UserTag.FTUE_LinearQuestMax)
			{
				UserService.Tag(linearTag, 1);
				UserService.Save();
			}
			CommandLogger.LogDebug("QUESTS", "Quest completed: " + QuestId);

			ShowQuestCompletePopupSignal.Dispatch(QuestId, TapThrough);
			QuestAchievementUnlockChecker.CheckUnlockForCompletedQuest(QuestId);
			SendCopernicusQuestEventSignal.Dispatch(new CopernicusQuestEvent { QuestId = QuestId, State = ProgressionState.Completed });
			RefreshAvailableQuestsSignal.Dispatch();
		}
	}
}
