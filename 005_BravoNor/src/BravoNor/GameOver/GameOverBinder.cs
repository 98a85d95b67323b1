using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Draper;
using BravoNor.Game;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.GameOver
{
	/// <summary>
	/// A game's end: the battle asks for the won or lost screen (the signals are cross-context so
	/// the battle's context reaches them), the result is recorded, the screen shows; its dismissal
	/// leads the game-over flow on (quests, the summary screen, back to the menu). Also the debug
	/// battle list of a progression.
	/// </summary>
	public class GameOverBinder : MvcsContextBinder
	{
		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<ShowGameWonScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowGameLostScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameOverLoadableScreen>().To<GameOverLoadableScreen>();
			injectionBinder.Bind<GameConfigUtils>().ToSingleton();
			injectionBinder.Bind<ConsecutiveWinLossUpdaterFactory>().ToSingleton();
			injectionBinder.Bind<ShowGameSignal>().ToSingleton();
		}

		protected override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<ShowGameWonScreenSignal>()
				.To<RecordGameWonForDraperCommand>()
				.To<ShowGameWonScreenCommand>()
				.InSequence();
			commandBinder.Bind<ShowGameLostScreenSignal>()
				.To<RecordGameLostForDraperCommand>()
				.To<ShowGameLostScreenCommand>()
				.InSequence();
			commandBinder.Bind<YouWonScreenDismissedSignal>().To<NotifyGameOverFlowCoordinatorYouWonScreenDismissedCommand>();
			commandBinder.Bind<YouLostScreenDismissedSignal>().To<NotifyGameOverFlowCoordinatorYouLostScreenDismissedCommand>();
		}

		protected override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<YouWonSummaryScreenView>().To<YouWonSummaryScreenViewMediator>();
			mediationBinder.Bind<YouLostSummaryScreenView>().To<YouLostSummaryScreenViewMediator>();
			mediationBinder.Bind<PvpSummaryScreenView>().To<PvpSummaryScreenViewMediator>();
			mediationBinder.Bind<ProgressionMapView>().To<ProgressionMapMediator>();
		}
	}
}
