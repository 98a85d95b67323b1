/*
 * Reconnects to the friends notification service and finishes when the connection callback reports
 * the outcome. It reports Success if connected and Fail_NotConnected otherwise.
 */
using Carrot;
using IxlaRia;

namespace NimbleCommands
{
    public class NimbleCommand_ReconnectToFriendNotificationsService : NimbleCommand
    {
        public NimbleCommand_ReconnectToFriendNotificationsService() : base()
        {
        }

        protected override void StartCommand()
        {
            // The handler is set before reconnecting so the result reaches this command.
            NimbleFriends.SetOnConnectionCallback(OnFriendsNotificationsServiceReconnected);
            NimbleFriends.ReconnectToFriendsNotificationService();
        }

        void OnFriendsNotificationsServiceReconnected(bool isConnected)
        {
            if (isConnected)
            {
                status = CommandStatus.Success;
                OnDone();
            }
            else
            {
                status = NimbleCommandStatus.Fail_NotConnected;
                OnDone();
            }
        }
    }
}
