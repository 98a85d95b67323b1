/*
 * Registers Game Center wiring: the authentication manager and status handler as singletons, the
 * login signals, and commands so native status changes flow through
 * GameCenterLoginStatusChangedCommand into the manager, while login success or cancellation update
 * the user's Game Center state.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	public class GameCenterBinder : BinderHelper
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<IGameCenterAuthenticationManager>().To<IxlaRiaGameCenterAuthenticationManager>().ToSingleton();
			// This type binding is replaced at run time by
			// CreateGameCenterAuthenticationHandlerObjectCommand with the instance attached to its
			// GameObject.
			injectionBinder.Bind<IGameCenterLoginStatusBroadcastHandler>().To<GameCenterLoginStatusBroadcastHandler>().ToSingleton();
			injectionBinder.Bind<OnGameCenterLoggingInSignal>().ToSingleton();
			injectionBinder.Bind<OnGameCenterLoginCancelledSignal>().ToSingleton();
			injectionBinder.Bind<OnGameCenterLoginSuccededSignal>().ToSingleton();
			injectionBinder.Bind<GetPersonaWasAuthenticatedByGameCenterSignal>().ToSingleton();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<CreateGameCenterAuthenticationHandlerObjectSignal>().To<CreateGameCenterAuthenticationHandlerObjectCommand>();

			commandBinder.Bind<LoginToGameCenterSignal>().To<LoginToGameCenterCommand>();

			commandBinder.Bind<GameCenterLoginStatusChangedSignal>().To<GameCenterLoginStatusChangedCommand>();

			// Success fills the Game Center alias; cancellation clears it.
			commandBinder.Bind<OnGameCenterLoginSuccededSignal>().To<FetchGameCenterUserInfoCommand>();

			commandBinder.Bind<OnGameCenterLoginCancelledSignal>().To<InvalidateGameCenterInfoCommand>();
		}
	}
}
