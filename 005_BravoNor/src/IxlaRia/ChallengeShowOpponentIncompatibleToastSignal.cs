using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Strange signal carrying a single FriendRecord payload to its listeners.
    /// </summary>
    public class ChallengeShowOpponentIncompatibleToastSignal : Signal<FriendRecord>
    {
    }
}
