/*
 * Asks the wrapper to reconnect and maps the answer's IsSuccess onto the same two signals the
 * setup command dispatches, so listeners treat a retry's outcome like the first attempt's. On
 * success, BootstrapComponentConnectedCommand runs just as it does for the first connect.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    /// <summary>
    /// Reconnects the friends notification service after a failed setup.
    /// </summary>
    public class FriendNotificationsServiceSetupRetryCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public FriendNotificationsConnectedSignal FriendNotificationsConnectedSignal { get; set; }

        [Inject]
        public SetupFriendNotificationsServiceFailedSignal SetupFriendNotificationsServiceFailedSignal { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.ReconnectToFriendNotificationsService(OnReconnected);
        }

        private void OnReconnected(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                FriendNotificationsConnectedSignal.Dispatch();
            }
            else
            {
                SetupFriendNotificationsServiceFailedSignal.Dispatch();
            }
        }
    }
}
