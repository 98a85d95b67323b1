/*
 * Adds three headers to outgoing requests: the platform, the loaded content version and the client
 * build version, each read from its injected provider. Any value that comes back null or empty is
 * replaced with "unknown", so all three headers are always set. Values are assigned by index, so
 * an existing entry with the same name is overwritten instead of raising a duplicate-key
 * exception.
 */
using System.Collections.Generic;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    public class VersionsRequestHeaderProvider : WebRequestHeaderProvider
    {
        private readonly BuildInfoProvider BuildInfoProvider;
        private readonly AssetBundleInfoProvider AssetBundleInfoProvider;
        private readonly PlatformProvider PlatformProvider;

        private const string CLIENT_VERSION_HEADER_NAME = "X-Pvzh-Client-Version";
        private const string CONTENT_VERSION_HEADER_NAME = "X-Pvzh-Content-Version";
        private const string PLATFORM_HEADER_NAME = "X-Pvzh-Platform";

        /// <summary>
        /// Fallback sent whenever a provider returns null or an empty string.
        /// </summary>
        private const string UNKNOWN = "unknown";

        /// <summary>
        /// The providers arrive through the constructor and are kept read-only, so they cannot be
        /// swapped after construction.
        /// </summary>
        public VersionsRequestHeaderProvider(AssetBundleInfoProvider assetBundleInfoProvider,
            PlatformProvider platformProvider,
            BuildInfoProvider buildInfoProvider)
        {
            PlatformProvider = platformProvider;
            BuildInfoProvider = buildInfoProvider;
            AssetBundleInfoProvider = assetBundleInfoProvider;
        }

        public void AddHeaders(Dictionary<string, string> headerDictionary)
        {
            // The order does not matter, because each helper writes only its own key.
            AddPlatformHeader(headerDictionary);
            AddContentVersionHeader(headerDictionary);
            AddBuildVersionHeader(headerDictionary);
        }

        private void AddPlatformHeader(Dictionary<string, string> headerDictionary)
        {
            string platformString = PlatformProvider.GetCurrentPlatformString();

            if (string.IsNullOrEmpty(platformString))
            {
                platformString = UNKNOWN;
            }

            // For example, a platform provider returning an empty string yields this header with
            // the value "unknown".
            headerDictionary[PLATFORM_HEADER_NAME] = platformString;
        }

        private void AddContentVersionHeader(Dictionary<string, string> headerDictionary)
        {
            string version = AssetBundleInfoProvider.GetLoadedVersion();

            if (string.IsNullOrEmpty(version))
            {
                version = UNKNOWN;
            }

            headerDictionary[CONTENT_VERSION_HEADER_NAME] = version;
        }

        private void AddBuildVersionHeader(Dictionary<string, string> headerDictionary)
        {
            string version = BuildInfoProvider.GetBuildVersion();

            if (string.IsNullOrEmpty(version))
            {
                version = UNKNOWN;
            }

            headerDictionary[CLIENT_VERSION_HEADER_NAME] = version;
        }
    }
}
