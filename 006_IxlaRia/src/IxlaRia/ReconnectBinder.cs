/*
 * Wires the reconnect chain for the real-time services. A socket loss starts the messaging
 * reconnect, and each service's reconnected signal triggers the next service, from messaging to
 * presence to notification, ending in ReconnectRTMComponentsDoneCommand. The controller is a
 * singleton, so all of these commands share its retry state and reconnecting flag.
 */
namespace IxlaRia
{
	public class ReconnectBinder : BinderHelper
	{
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
            injectionBinder.Bind<ReconnectRTMComponentsController>().ToSingleton();
        }

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
        }

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
            commandBinder.Bind<ReconnectOnSocketConnectionLostSignal>().To<ReconnectOnSocketConnectionLostCommand>();

            commandBinder.Bind<InitiateReconnectServicesSignal>().To<ReconnectMessagingServiceCommand>();
            commandBinder.Bind<RetryMessagingServiceReconnectSignal>().To<RetryReconnectMessagingServiceCommand>();

            // InSequence makes the retry reset finish before the presence reconnect starts.
            commandBinder.Bind<MessagingServiceReconnectedSignal>().To<RTMComponentReconnectedCommand>().To<ReconnectPresenceServiceCommand>().InSequence();
            commandBinder.Bind<ReconnectPresenceServiceSignal>().To<ReconnectPresenceServiceCommand>();

            // The same two commands run on one dispatch here: one resets retries and the other
            // starts the notification reconnect.
            commandBinder.Bind<PresenceServiceReconnectedSignal>().To<RTMComponentReconnectedCommand>().To<ReconnectNotificationServiceCommand>();
            commandBinder.Bind<ReconnectNotificationServiceSignal>().To<ReconnectNotificationServiceCommand>();

            commandBinder.Bind<NotificationServiceReconnectedSignal>().To<ReconnectRTMComponentsDoneCommand>();
		}
	}
}
