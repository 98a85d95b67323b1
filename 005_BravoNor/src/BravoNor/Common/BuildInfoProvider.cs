/*
 * Reports the build version, its environment and whether it runs live.
 */
namespace BravoNor.Common
{
    public interface BuildInfoProvider
    {
        string GetBuildVersion();

        bool IsLiveEnvironment();

        BuildEnvironment GetBuildEnvironment();
    }
}
