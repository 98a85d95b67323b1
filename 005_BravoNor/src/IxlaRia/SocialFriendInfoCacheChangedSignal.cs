using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// What is known of a friend (by persona id) changed; the game keeps it between runs.
    /// </summary>
    public class SocialFriendInfoCacheChangedSignal : Signal<string, FriendCachedInformation>
    {
    }
}
