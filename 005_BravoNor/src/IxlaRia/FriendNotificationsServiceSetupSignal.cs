using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Connects the friends notification service during the boot flow (FriendNotificationsServiceSetupCommand).
    /// </summary>
    public class FriendNotificationsServiceSetupSignal : Signal
    {
    }
}
