/*
 * Runs on RetryMessagingServiceReconnectSignal and asks the shared controller to schedule a
 * delayed messaging reconnect, which also grows the shared retry delay.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class RetryMessagingServiceReconnectSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class RetryReconnectMessagingServiceCommand : Command
    {
        [Inject]
        public ReconnectRTMComponentsController ReconnectController { get; set; }

        public override void Execute()
        {
            ReconnectController.RetryReconnectToMessagingService();
        }
    }
}
