/*
 * Registers the quest services as singletons, so the data service, providers, utilities, popup
 * queue and achievement pieces are each shared across the context. It also maps the quest signals
 * to their commands. The quest data service is bound to the local resource implementation, and
 * feature toggles to their concrete class.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Utilities;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quests: their data and the player's progress, the popups and their queue, the quest
	/// achievements, and the game-over quest flow (the game's progress on the active quests, the
	/// completion check, then the popups in order).
	/// </summary>
	public class QuestBinder : MvcsContextBinder
	{
		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<QuestDataService>().To<LocalResourceQuestDataService>().ToSingleton();
			injectionBinder.Bind<HeroesQuestSettings>().ToSingleton();
			injectionBinder.Bind<QuestProvider>().ToSingleton();
			injectionBinder.Bind<QuestProgressProvider>().ToSingleton();
			injectionBinder.Bind<QuestUtils>().ToSingleton();
			injectionBinder.Bind<QuestPopupAnimationQueue>().ToSingleton();
			injectionBinder.Bind<ObjectLifecycleManager>().ToSingleton();
			injectionBinder.Bind<QuestAchievementMonitor>().ToSingleton();
			injectionBinder.Bind<QuestAchievementUnlockChecker>().ToSingleton();
			injectionBinder.Bind<AchievementManager>().ToSingleton();
			injectionBinder.Bind<FeatureTogglesInterface>().To<GatsFeatureToggles>().ToSingleton();
		}

		protected override void BindCommands(ICommandBinder commandBinder)
		{
			// InSequence runs the three commands one after another, each starting only after the
			// one before finishes. Quest progress is therefore recorded before completion is
			// checked, and popups are shown last.
			commandBinder.Bind<DoGameOverQuestFlowSignal>()
				.To<RecordGameResultForQuestsCommand>()
				.To<CheckAllActiveQuestCompletionCommand>()
				.To<ShowQuestPopupsCommand>()
				.InSequence();
			// The completion check and the popup commands are also bound to their own signals, so
			// they can run outside the game-over sequence.
			commandBinder.Bind<CheckAllActiveQuestCompletionSignal>().To<CheckAllActiveQuestCompletionCommand>();
			commandBinder.Bind<CheckQuestCompletionSignal>().To<CheckQuestCompletionCommand>();
			commandBinder.Bind<RefreshAvailableQuestsSignal>().To<RefreshAvailableQuestsCommand>();
			commandBinder.Bind<ShowNewQuestPopupSignal>().To<ShowNewQuestPopupCommand>();
			commandBinder.Bind<ShowQuestProgressedPopupSignal>().To<ShowQuestProgressedPopupCommand>();
			commandBinder.Bind<ShowQuestCompletePopupSignal>().To<ShowQuestCompletePopupCommand>();
			commandBinder.Bind<ShowQuestPopupsSignal>().To<ShowQuestPopupsCommand>();
			// The popup queue's completion signal runs a command of its own, separate from the
			// popup sequence above.
			commandBinder.Bind<QuestPopupAnimationQueueCompleteSignal>().To<NotifyGameOverFlowCoordinatorQuestPopupsDoneCommand>();
			commandBinder.Bind<ResetQuestsSignal>().To<ResetQuestsCommand>();
			commandBinder.Bind<SetQuestLinearProgressionSignal>().To<SetQuestLinearProgressionCommand>();
		}
	}
}
