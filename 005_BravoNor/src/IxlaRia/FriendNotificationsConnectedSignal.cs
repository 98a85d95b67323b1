/*
 * Argument-less signal that BootstrapBinder binds as a singleton for shared injection.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class FriendNotificationsConnectedSignal : Signal
    {
        public FriendNotificationsConnectedSignal()
            : base()
        {
        }
    }
}
