using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The authenticator that brought an identity conflict logged out before the conflict was
    /// resolved.
    /// </summary>
    public class AuthenticatorLoggedOutWhenResolvingConflictSignal : Signal
    {
    }
}
