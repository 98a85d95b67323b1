/*
 * Supplies the auth token string sent with authenticated requests.
 */
namespace BravoNor.Multiplayer.Identity
{
    public interface AuthTokenProvider
    {
        string GetCurrentAuthToken();
    }
}
