using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Asks the framework to start without any online connection.
    /// </summary>
    public class SocialStartIdentityFlowOfflineSignal : Signal
    {
    }
}
