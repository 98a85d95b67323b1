/*
 * Registers the social layer with the game's injection and command binders. Services and signals
 * are bound as singletons, and four signals are mapped to the commands that each dispatch runs.
 */
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Identity;
using BravoNor.PVP;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.Social
{
	/// <summary>
	/// The game's side of the social layer: HeroesSocialService as the SocialService, what it
	/// injects, the look-up of the conflicting personas' data, the match of a challenge ready for
	/// play and the restart once the identity changed (offline, the not-connected screen instead).
	/// The start sequence runs StartSocialServiceCommand.
	/// </summary>
	public class SocialBinder : MvcsContextBinder
	{
		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			// Anything that injects SocialService gets the one HeroesSocialService, so all callers
			// share its state.
			injectionBinder.Bind<SocialService>().To<HeroesSocialService>().ToSingleton();
			injectionBinder.Bind<HeroesSocialLocalizer>().ToSingleton();
			injectionBinder.Bind<HeroesSocialResourceLoader>().ToSingleton();
			injectionBinder.Bind<SocialTelemetryService>().ToSingleton();
			// Injecting INetworkMonitorService yields the single NetworkMonitorService, so its
			// Monitoring flag guards every caller and the poll loop starts once.
			injectionBinder.Bind<INetworkMonitorService>().To<NetworkMonitorService>().ToSingleton();
			injectionBinder.Bind<GatsClientInterface>().To<UnityHeroesGatsClient>().ToSingleton();
			// This is a named binding: only injection points that ask for ThrottleCheats.Social by
			// name receive this provider.
			injectionBinder.Bind<ThrottleCheatEnabledProvider>().ToSingleton().ToName(ThrottleCheats.Social);

			// Signals are singletons so that the instance a sender dispatches is the same one its
			// listeners subscribed to. StartChallengeGameSignal also drives a command below.
			injectionBinder.Bind<StartChallengeGameSignal>().ToSingleton();
			injectionBinder.Bind<OnChatMessageSignal>().ToSingleton();
			injectionBinder.Bind<OnPendingInviteSignal>().ToSingleton();
			injectionBinder.Bind<TryDisplayFriendsScreenSignal>().ToSingleton();
			injectionBinder.Bind<SocialLoginStatusChangedSignal>().ToSingleton();
			injectionBinder.Bind<SocialIdentityReconciliationSignal>().ToSingleton();
			injectionBinder.Bind<SocialAccountSelectionSignal>().ToSingleton();
			injectionBinder.Bind<MinimizeAndroidAppSignal>().ToSingleton();
			injectionBinder.Bind<HandleClientChallengeOverrideRequestSignal>().ToSingleton();
			injectionBinder.Bind<SocialPresenceSetCustomMetadataSignal>().ToSingleton();
			injectionBinder.Bind<SocialChallengeAllowClientOpponentDenialSignal>().ToSingleton();
			injectionBinder.Bind<SocialChallengeGetClientOpponentDenialReasonSignal>().ToSingleton();
			injectionBinder.Bind<IdentityChangedSignal>().ToSingleton();
			injectionBinder.Bind<OnlineRequiredForIdentityReconciliationSignal>().ToSingleton();
			injectionBinder.Bind<OnLookUpDataForIdentityReconciliationCompletedSignal>().ToSingleton();
		}

		protected override void BindCommands(ICommandBinder commandBinder)
		{
			// Each dispatch of one of these signals runs its command once, and the signal's
			// arguments, if any, can be injected into that command.
			commandBinder.Bind<LookUpDataForIdentityReconciliationSignal>().To<LookUpDataForIdentityReconciliationCommand>();
			commandBinder.Bind<StartChallengeGameSignal>().To<StartChallengeMatchmakingCommand>();
			commandBinder.Bind<IdentityChangedSignal>().To<RestartGameCommand>();
			commandBinder.Bind<OnlineRequiredForIdentityReconciliationSignal>().To<ShowOnlineRequiredScreenCommand>();
		}
	}
}
