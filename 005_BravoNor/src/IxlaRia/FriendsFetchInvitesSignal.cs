using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Fetches the player's inbound friend invitations into the invitations database.
    /// </summary>
    public class FriendsFetchInvitesSignal : Signal
    {
    }
}
