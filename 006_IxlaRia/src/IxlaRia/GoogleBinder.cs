/*
 * Registers Google Play wiring: the authentication-check signals as singletons, and commands for
 * sign-in, sign-out, achievements and the authentication check, so dispatching
 * CheckIfAuthenticatedByGoogleSignal runs CheckIfAuthenticatedByGoogleCommand.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	/// <summary>
	/// Carries true when the wrapper's Google login check succeeded; dispatched by
	/// CheckIfAuthenticatedByGoogleCommand.
	/// </summary>
	public class GetPersonaWasAuthenticatedByGoogleSignal : strange.extensions.signal.impl.Signal<bool>
	{
		//return whether player authenticated by gooogle
	}

	public class GoogleBinder : BinderHelper
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			// Singleton so the command and every listener share the one instance on which the
			// result is dispatched.
			injectionBinder.Bind<GetPersonaWasAuthenticatedByGoogleSignal>().ToSingleton();
			injectionBinder.Bind<CheckIfAuthenticatedByGoogleSignal>().ToSingleton();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<GoogleSignInSignal>().To<GoogleSignInCommand>();

			commandBinder.Bind<GoogleSignOutSignal>().To<GoogleSignOutCommand>();

			commandBinder.Bind<GoogleUnlockAchievementSignal>().To<GoogleUnlockAchievementCommand>();

			commandBinder.Bind<GoogleIncrementAchievementSignal>().To<GoogleIncrementAchievementCommand>();

			commandBinder.Bind<GoogleShowAchievementsScreenSignal>().To<GoogleShowAchievementsScreenCommand>();

			commandBinder.Bind<CheckIfAuthenticatedByGoogleSignal>().To<CheckIfAuthenticatedByGoogleCommand>();
		}
	}
}
