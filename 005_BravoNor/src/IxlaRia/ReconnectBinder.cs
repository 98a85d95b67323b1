/*
 * Wires the reconnect feature into the injector and command binder. The controller and three
 * completion signals become singletons, and each reconnect signal is mapped to the command that
 * handles it.
 */
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.command.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	/// <summary>
	/// Main binder class
	/// </summary>
	public class ReconnectBinder : BinderHelper
	{
		public ReconnectBinder()
		{
		}

		public override void BindInjections (IInjectionBinder injectionBinder)
		{
			// One shared controller, so its IsReconnecting flag and retry backoff are the same for
			// every command that injects it.
			injectionBinder.Bind<ReconnectRTMComponentsController> ().ToSingleton ();

			// Singletons, so the instance a reconnect command dispatches is the one
			// InitiateReconnectServicesCommand listens on.
			injectionBinder.Bind<MessagingServiceReconnectedSignal> ().ToSingleton ();
			injectionBinder.Bind<PresenceServiceReconnectedSignal> ().ToSingleton ();
			injectionBinder.Bind<NotificationServiceReconnectedSignal> ().ToSingleton ();
		}

		public override void BindMediators (IMediationBinder mediationBinder)
		{
			
		}

		public override void BindCommands (ICommandBinder commandBinder)
		{
			// Entry point: a lost socket reaches the controller, which starts a reconnect round
			// only if none is already running.
			commandBinder.Bind<ReconnectOnSocketConnectionLostSignal> ().To<ReconnectOnSocketConnectionLostCommand> ();
			commandBinder.Bind<InitiateReconnectServicesSignal> ().To<InitiateReconnectServicesCommand>();
			commandBinder.Bind<ReconnectMessagingServiceSignal> ().To<ReconnectMessagingServiceCommand>();
			commandBinder.Bind<RetryMessagingServiceReconnectSignal> ().To<RetryReconnectMessagingServiceCommand>();
			commandBinder.Bind<ReconnectPresenceServiceSignal> ().To<ReconnectPresenceServiceCommand>();
			commandBinder.Bind<ReconnectNotificationServiceSignal> ().To<ReconnectNotificationServiceCommand> ();


			commandBinder.Bind<ReconnectRTMComponentsDoneSignal> ().To<ReconnectRTMComponentsDoneCommand> ();
		}
	}
}
