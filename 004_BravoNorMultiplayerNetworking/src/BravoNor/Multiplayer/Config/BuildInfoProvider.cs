/*
 * Describes the running build: its version, whether it is live, and its environment.
 */
namespace BravoNor.Multiplayer.Config
{
    public enum BuildEnvironment
    {
        Dev,
        Stage,
        Prod,
        LoadTest
    }

    public interface BuildInfoProvider
    {
        string GetBuildVersion();
        bool IsLiveEnvironment();
        BuildEnvironment GetBuildEnvironment();
    }
}
