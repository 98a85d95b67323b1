namespace BravoNor.Multiplayer.Identity
{
    /// <summary>
    /// Seam for the signed-in identity: the token and persona id come from the social framework's
    /// identity once it is bound here. Until then there is none, so the servers refuse the
    /// requests as unauthenticated.
    /// </summary>
    public class SocialIdentitySeam : AuthedIdentityProvider, AuthTokenProvider
    {
        public string GetIdentity()
        {
            return null;
        }

        public bool HasIdentity()
        {
            return false;
        }

        public string GetCurrentAuthToken()
        {
            return null;
        }
    }
}
