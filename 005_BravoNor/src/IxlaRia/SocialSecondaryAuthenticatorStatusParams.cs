namespace IxlaRia
{
    /// <summary>
    /// A step of a login to a secondary authenticator (Facebook, Google Play, Game Center, DrateDor).
    /// </summary>
    public class SocialSecondaryAuthenticatorStatusParams
    {
        public SocialSecondaryAuthenticatorStatusParams(string authenticator, SocialSecondaryAuthenticatorStatusEvent status)
        {
            Authenticator = authenticator;
            Status = status;
        }

        public string Authenticator { get; private set; }

        public SocialSecondaryAuthenticatorStatusEvent Status { get; private set; }
    }
}
