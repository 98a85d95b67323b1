using UnityEngine;

namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// The running application's platform and version. This build loads no asset bundle content,
    /// so it has no content version.
    /// </summary>
    public class ApplicationVersionInfo : BuildInfoProvider, PlatformProvider, AssetBundleInfoProvider
    {
        public string GetBuildVersion()
        {
            return UnityEngine.Application.version;
        }

        public bool IsLiveEnvironment()
        {
            return GetBuildEnvironment() == BuildEnvironment.Prod;
        }

        public BuildEnvironment GetBuildEnvironment()
        {
            return BuildEnvironment.Dev;
        }

        public string GetCurrentPlatformString()
        {
            return UnityEngine.Application.platform.ToString();
        }

        public string GetLoadedVersion()
        {
            return null;
        }
    }
}
