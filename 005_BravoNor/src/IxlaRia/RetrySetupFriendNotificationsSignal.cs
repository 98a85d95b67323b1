/*
 * Dispatched after a delay by BootstrapController; it triggers
 * FriendNotificationsServiceSetupRetryCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class RetrySetupFriendNotificationsSignal : Signal
    {
        public RetrySetupFriendNotificationsSignal()
            : base()
        {
        }
    }
}
