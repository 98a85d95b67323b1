namespace BravoNor.Common
{
	/// <summary>
	/// Bundle URIs on the game's bundle server: endpoint, asset version, platform folder, name.
	/// </summary>
	public class GatsHttpAssetBundleUriCreator : AssetBundleUriCreatorInterface
	{
		[Inject]
		public AssetBundleDownloadManagerConfigurationProviderInterface DownloadConfiguration { private get; set; }

		public string CreateUriFromAssetBundleName(string assetBundleName)
		{
			return DownloadConfiguration.GetStagingServerEndpointUri() + DownloadConfiguration.GetAssetVersion() + "/"
				+ PlatformProviderFactory.CreatePlatformProvider().GetPlatformAssetBundleFolder() + "/" + assetBundleName;
		}
	}
}
