/*
 * Supplies the player identity string and reports whether one exists.
 */
namespace BravoNor.Multiplayer.Identity
{
    public interface AuthedIdentityProvider
    {
        string GetIdentity();
        bool HasIdentity();
    }
}
