/*
 * Reports whether PvP plays use server authority.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface PvpAuthorityDecider
    {
        bool IsUsingPvpServerAuthority();
    }
}
