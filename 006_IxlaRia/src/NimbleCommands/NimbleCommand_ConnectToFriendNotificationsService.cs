/*
 * Connects to the friends notification service and finishes when the connection callback reports
 * the outcome. It reports Success if connected and Fail_NotConnected otherwise.
 */
using Carrot;
using IxlaRia;

namespace NimbleCommands
{
    public class NimbleCommand_ConnectToFriendNotificationsService : NimbleCommand
    {
        public NimbleCommand_ConnectToFriendNotificationsService() : base()
        {
        }

        protected override void StartCommand()
        {
            // The callback is set before the connect call so that the result is routed to this
            // command's handler.
            NimbleFriends.SetOnConnectionCallback(OnFriendsNotificationsServiceConnected);
            NimbleFriends.ConnectToFriendsNotificationService();
        }

        void OnFriendsNotificationsServiceConnected(bool isConnected)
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
