using System;

namespace IxlaRia
{
    /// <summary>
    /// What to do once the network check of SocialNetworkConnectionGateSignal is done.
    /// </summary>
    public class SocialNetworkConnectionGateResponse
    {
        public Action NetworkConnectedAction;

        public Action NetworkNotConnectedAction;
    }
}
