/*
 * Supplies a string naming the platform the client runs on.
 */
namespace BravoNor.Multiplayer.Config
{
    public interface PlatformProvider
    {
        string GetCurrentPlatformString();
    }
}
