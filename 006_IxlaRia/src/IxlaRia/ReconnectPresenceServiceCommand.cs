/*
 * Reconnects the presence service once messaging is back. Success dispatches
 * PresenceServiceReconnectedSignal, which resets retries and starts the notification reconnect.
 * Failure schedules a delayed retry that dispatches ReconnectPresenceServiceSignal to run this
 * command again.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ReconnectPresenceServiceSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class ReconnectPresenceServiceCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public PresenceServiceReconnectedSignal PresenceServiceReconnected { get; set; }

        [Inject]
        public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.ReconnectToPresenceService(ReconnectCallback);
        }

        private void ReconnectCallback(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                PresenceServiceReconnected.Dispatch();
            }
            else
            {
                // Each failure lengthens the shared retry delay.
                ReconnectComponentsController.RetryReconnectPresenceService();
            }
        }
    }
}
