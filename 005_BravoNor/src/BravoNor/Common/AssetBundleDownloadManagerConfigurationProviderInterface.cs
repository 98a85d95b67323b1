namespace BravoNor.Common
{
	public interface AssetBundleDownloadManagerConfigurationProviderInterface
	{
		int GetMaximumSimultaneousDownloads();

		/// <summary>
		/// The server address bundles are downloaded from; ends in a slash.
		/// </summary>
		string GetStagingServerEndpointUri();

		/// <summary>
		/// The folder of the asset version to download on the server.
		/// </summary>
		string GetAssetVersion();
	}
}
