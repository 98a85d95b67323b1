/*
 * Fixed download settings for local use: at most three simultaneous downloads, asset version
 * "Latest", and a staging endpoint getter that throws NotImplementedException.
 */
using System;

namespace BravoNor.Common
{
    public class LocalAssetBundleDownloadConfigurationProvider : AssetBundleDownloadManagerConfigurationProviderInterface
    {
        public int GetMaximumSimultaneousDownloads()
        {
            return 3;
        }

        public string GetStagingServerEndpointUri()
        {
            throw new NotImplementedException();
        }

        public string GetAssetVersion()
        {
            return "Latest";
        }
    }
}
