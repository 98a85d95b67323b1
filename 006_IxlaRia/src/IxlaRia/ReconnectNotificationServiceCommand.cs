/*
 * Reconnects the friend notifications service, the last link of the chain. Success dispatches
 * NotificationServiceReconnectedSignal, which finishes the reconnect. Failure asks the controller
 * for a delayed retry, which redispatches ReconnectNotificationServiceSignal and runs this command
 * again.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ReconnectNotificationServiceSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class ReconnectNotificationServiceCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public NotificationServiceReconnectedSignal NotificationServiceReconnected { get; set; }

        [Inject]
        public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.ReconnectToFriendNotificationsService(ReconnectCallback);
        }

        private void ReconnectCallback(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                NotificationServiceReconnected.Dispatch();
            }
            else
            {
                // The retry delay grows with each failure; see CalculateRetryWaitTime.
                ReconnectComponentsController.RetryReconnectNotificationsService();
            }
        }
    }
}
