using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Shows, hides or toggles the friends screen.
    /// </summary>
    public class FriendScreenSetVisibilitySignal : Signal<SocialViewVisibilityParams>
    {
    }
}
