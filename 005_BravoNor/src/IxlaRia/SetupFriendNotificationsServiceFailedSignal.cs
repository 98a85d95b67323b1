/*
 * Argument-less signal that BootstrapBinder maps to FriendNotificationsServiceSetupFailedCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class SetupFriendNotificationsServiceFailedSignal : Signal
    {
        public SetupFriendNotificationsServiceFailedSignal()
            : base()
        {
        }
    }
}
