using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Tells the game how a login to a secondary authenticator goes.
    /// </summary>
    public class SocialSecondaryAuthenticatorStatusEventSignal : Signal<SocialSecondaryAuthenticatorStatusParams>
    {
    }
}
