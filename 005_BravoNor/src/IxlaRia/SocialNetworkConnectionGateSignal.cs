using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Runs one of the response's actions depending on whether the network is reachable.
    /// </summary>
    public class SocialNetworkConnectionGateSignal : Signal<SocialNetworkConnectionGateResponse>
    {
    }
}
