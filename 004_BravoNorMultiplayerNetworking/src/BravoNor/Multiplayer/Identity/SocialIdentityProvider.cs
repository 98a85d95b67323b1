using IxlaRia;

namespace BravoNor.Multiplayer.Identity
{
    /// <summary>
    /// The signed-in identity, from the social framework: the persona id of the Nimble login and
    /// its access token. Before the login there is none, and the servers refuse the requests as
    /// unauthenticated.
    /// </summary>
    public class SocialIdentityProvider : AuthedIdentityProvider, AuthTokenProvider
    {
        public string GetIdentity()
        {
            return IxlaRiaUser.StaticPersonaID;
        }

        public bool HasIdentity()
        {
            return !string.IsNullOrEmpty(IxlaRiaUser.StaticPersonaID);
        }

        public string GetCurrentAuthToken()
        {
            return IxlaRiaWrapper.Instance != null && IxlaRiaWrapper.Instance.NimbleNexus != null ? IxlaRiaWrapper.Instance.NimbleNexus.GetAccessToken() : null;
        }
    }
}
