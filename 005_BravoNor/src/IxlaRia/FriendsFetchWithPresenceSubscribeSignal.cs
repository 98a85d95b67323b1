using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Fetches the player's friends into the friends database and subscribes to their presence.
    /// </summary>
    public class FriendsFetchWithPresenceSubscribeSignal : Signal
    {
    }
}
