/*
 * Declares the signals shared by secondary authenticators, registers them as singletons and wires
 * the Facebook info flow. Login start, failure, success and logout signals carry an authenticator
 * key string, as the Google sign-in and sign-out commands send AuthenticatorKeys.GOOGLE_PLAY. The
 * Facebook flow fans out from StartFetchFacebookInfoSignal to user and friends fetches, whose
 * success signals lead to telemetry commands.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;

using System.Collections.Generic;

namespace IxlaRia
{
	public class StartedLoginToSecondaryAuthenticatorSignal : Signal<string>{}
	
	public class LoginToSecondaryAuthenticatorFailedSignal : Signal<string> {}

	public class LoginToSecondaryAuthenticatorSuccessfulSignal : Signal<string> {}

	public class LogoutFomSecondaryAuthenticatorSuccessfulSignal : Signal<string> {}

	public class ConflictResolveWithIdentityChangeSignal : Signal {}

	public class ConflictResolveWithoutIdentityChangeSignal : Signal {}

	public class IdentityReconciliationScreenDisplayedSignal : Signal {}

	public class SaveToIdentityReconciliationHistorySignal : Signal<List<string>, string>{}
	public class OnIdentityReconciliationHistoryFetchedSignal : Signal<List<string>, string> {}

	/// <summary>
	/// Dispatched by FetchFacebookUserInfoCommand after a successful fetch, alongside the
	/// Facebook-specific success signal.
	/// </summary>
	public class UserDataFetchForSecondaryAuthenticatorSuccessSignal : Signal {}

	public class SecondaryAuthenticatorBinder : BinderHelper
	{
		public override void BindInjections (IInjectionBinder injectionBinder)
		{
			// Singletons so every command and listener injecting one of these signals shares a
			// single instance; otherwise a dispatch would not reach other holders' listeners.
			injectionBinder.Bind<StartedLoginToSecondaryAuthenticatorSignal>().ToSingleton();

			injectionBinder.Bind<LoginToSecondaryAuthenticatorFailedSignal>().ToSingleton();

			injectionBinder.Bind<LoginToSecondaryAuthenticatorSuccessfulSignal>().ToSingleton();

			injectionBinder.Bind<IdentityReconciliationScreenDisplayedSignal>().ToSingleton();

			injectionBinder.Bind<ConflictResolveWithIdentityChangeSignal>().ToSingleton();

			injectionBinder.Bind<ConflictResolveWithoutIdentityChangeSignal>().ToSingleton();
			
			injectionBinder.Bind<SaveToIdentityReconciliationHistorySignal>().ToSingleton();

			injectionBinder.Bind<OnIdentityReconciliationHistoryFetchedSignal>().ToSingleton();

			injectionBinder.Bind<UserDataFetchForSecondaryAuthenticatorSuccessSignal>().ToSingleton();

			injectionBinder.Bind<LogoutFomSecondaryAuthenticatorSuccessfulSignal>().ToSingleton();
		}

		public override void BindMediators (IMediationBinder mediationBinder)
		{}

		public override void BindCommands (ICommandBinder commandBinder)
		{
            // Binding to commands makes each dispatch create and run the matching command with the
            // signal's payload injected.
            commandBinder.Bind<StartFetchFacebookInfoSignal>().To<StartFetchFacebookInfoCommand>();

            commandBinder.Bind<InvalidateFacebookInfoSignal>().To<InvalidateFacebookInfoCommand>();

            commandBinder.Bind<FetchFacebookUserInfoSignal>().To<FetchFacebookUserInfoCommand>();

            commandBinder.Bind<FetchFacebookFriendsInfoSignal>().To<FetchFacebookFriendsInfoCommand>();

            // Success signals are bound to telemetry commands, so info reaches telemetry only
            // after a fetch succeeds.
            commandBinder.Bind<FetchFacebookUserInfoSucceededSignal>().To<ProcessFBUserInfoCommand>();

            commandBinder.Bind<FetchFacebookFriendsInfoSucceededSignal>().To<ProcessFBFriendsInfoCommand>();
		}
	}
}
