using System;

namespace BravoNor.Common
{
	/// <summary>
	/// The download settings the game server hands out: three downloads at once, the "Latest"
	/// asset version, and the bundle server's address from the setting BRAVONOR_ASSET_BUNDLE_URL
	/// (this machine by default).
	/// </summary>
	public class GatsAssetBundleDownloadManagerConfigurationProvider : AssetBundleDownloadManagerConfigurationProviderInterface
	{
		public const string ASSET_BUNDLE_URL_SETTING = "BRAVONOR_ASSET_BUNDLE_URL";

		private const string DEFAULT_ASSET_BUNDLE_URL = "http://127.0.0.1:8642/";

		public int GetMaximumSimultaneousDownloads()
		{
			return 3;
		}

		public string GetStagingServerEndpointUri()
		{
			string uri = Environment.GetEnvironmentVariable(ASSET_BUNDLE_URL_SETTING);
			if (string.IsNullOrEmpty(uri))
			{
				uri = DEFAULT_ASSET_BUNDLE_URL;
			}
			return uri.EndsWith("/") ? uri : uri + "/";
		}

		public string GetAssetVersion()
		{
			return "Latest";
		}
	}
}
