/*
 * When the friends notification service fails to set up, asks the boot controller to try its setup
 * again.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FriendNotificationsServiceSetupFailedCommand : Command
    {
        [Inject]
        public BootstrapController Controller { get; set; }

        public override void Execute()
        {
            Controller.RetrySetupFriendsNotificationService();
        }
    }
}
