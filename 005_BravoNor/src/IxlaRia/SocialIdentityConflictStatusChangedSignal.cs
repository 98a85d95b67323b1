using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// After a login to a secondary authenticator: whether the player's personas now conflict.
    /// </summary>
    public class SocialIdentityConflictStatusChangedSignal : Signal<bool>
    {
    }
}
