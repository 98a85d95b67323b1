using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Multiplayer.Config
{
    /// <summary>
    /// The running application's platform and version, and the version of the asset bundle
    /// content loaded (the manifest's; none before the manifest is loaded).
    /// </summary>
    public class ApplicationVersionInfo : BuildInfoProvider, PlatformProvider, AssetBundleInfoProvider
    {
        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }

        [Inject]
        public LoadedAssetBundleDirectoryInterface LoadedAssetBundles { private get; set; }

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
            return LoadedAssetBundles.Manifest == null ? null : ManifestVersion.Read().ToString();
        }
    }
}
