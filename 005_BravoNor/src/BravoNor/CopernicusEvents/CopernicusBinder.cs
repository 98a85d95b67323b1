/*
 * Registers the telemetry pieces with the injector and ties each telemetry signal to the command
 * that sends its event. The client, tracking wrapper, trackers and gameplay data holder are
 * singletons, so every consumer shares one of each. The gameplay tracker, stopwatch and utility
 * classes are bound without ToSingleton, so each injection gets a new instance. The game and
 * metrics signals are singletons, so the code that dispatches them and the trackers that listen
 * see the same instance. The two concede signals are also marked CrossContext, which makes them
 * reachable from other contexts.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using IxlaRia;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The Copernicus telemetry: each Send signal's command sends its event through the client
	/// (Nimble tracking); the trackers that build the events (a game's, one per game; the social
	/// user's; the content download's; the UI behaviours') and what they listen to.
	/// </summary>
	public class CopernicusBinder : MvcsContextBinder
	{
		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<NimbleTracking>().To<NimbleTrackingWrapper>().ToSingleton();
			injectionBinder.Bind<CopernicusClient>().ToSingleton();
			injectionBinder.Bind<CopernicusSocialUserTracker>().ToSingleton();
			injectionBinder.Bind<CopernicusAssetBundleDownloadTracker>().ToSingleton();
			injectionBinder.Bind<CopernicusGameplayEventDataHolder>().ToSingleton();
			// Bound to itself without ToSingleton, so each injection makes a fresh instance rather
			// than sharing one.
			injectionBinder.Bind<CopernicusGameplayTracker>().To<CopernicusGameplayTracker>();
			injectionBinder.Bind<Stopwatch>().To<Stopwatch>();
			injectionBinder.Bind<EntityUtils>().To<EntityUtils>();
			injectionBinder.Bind<CardTypeUtils>().To<CardTypeUtils>();
			// The reachability detector and battery monitor are bound to interfaces as singletons,
			// so one instance serves every consumer.
			injectionBinder.Bind<IReachabilityDetector>().To<ReachabilityDetector>().ToSingleton();
			injectionBinder.Bind<IBatteryLevelMonitor>().To<BatteryLevelMonitor>().ToSingleton();

			injectionBinder.Bind<GameEndedSignal>().ToSingleton();
			// A battle's concede tells them.
			injectionBinder.Bind<PlayerConceededSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OpponentConcededSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameFailedSignal>().ToSingleton();
			injectionBinder.Bind<DuplicatePlayReceivedSignal>().ToSingleton();
			injectionBinder.Bind<AppPauseStatusChangedSignal>().ToSingleton();
			injectionBinder.Bind<AppQuitSignal>().ToSingleton();
			injectionBinder.Bind<RecordBlockForMetricsSignal>().ToSingleton();
			injectionBinder.Bind<RecordCardPlayedForMetricsSignal>().ToSingleton();
			injectionBinder.Bind<RecordTurnCountForMetricsSignal>().ToSingleton();
			injectionBinder.Bind<RecordDecksForMetricsSignal>().ToSingleton();
			injectionBinder.Bind<RecordPveEloUpdateSignal>().ToSingleton();
			injectionBinder.Bind<RecordRankedPvpStarsEarnedSignal>().ToSingleton();
			injectionBinder.Bind<UIBehaviorTransitionStartSignal>().ToSingleton();
			injectionBinder.Bind<UIBehaviorTransitionEndSignal>().ToSingleton();
		}

		/// <summary>
		/// Each dispatch of a signal below creates and runs its bound command.
		/// ReportUIBehaviorTelemetrySignal follows the same pattern as the Send signals.
		/// </summary>
		protected override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<SendCopernicusSessionStartEventSignal>().To<SendCopernicusSessionStartEventCommand>();
			commandBinder.Bind<SendCopernicusFunnelEventSignal>().To<SendCopernicusFunnelEventCommand>();
			commandBinder.Bind<SendCopernicusGameplayEventSignal>().To<SendCopernicusGameplayEventCommand>();
			commandBinder.Bind<SendCopernicusGameCurrencyEventSignal>().To<SendCopernicusGameCurrencyEventCommand>();
			commandBinder.Bind<SendCopernicusQuestEventSignal>().To<SendCopernicusQuestEventCommand>();
			commandBinder.Bind<SendCopernicusSocialUserSignal>().To<SendCopernicusSocialUserCommand>();
			commandBinder.Bind<SendCopernicusCraftingEventSignal>().To<SendCopernicusCraftingEventCommand>();
			commandBinder.Bind<SendCopernicusAssetBundleDownloadEventSignal>().To<SendCopernicusAssetBundleDownloadEventCommand>();
			commandBinder.Bind<ReportUIBehaviorTelemetrySignal>().To<ReportUIBehaviorTelemetryCommand>();
		}
	}
}
