using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The inbox is connected and its messages are fetched.
    /// </summary>
    public class InboxNotificationsConnectedSignal : Signal
    {
    }
}
