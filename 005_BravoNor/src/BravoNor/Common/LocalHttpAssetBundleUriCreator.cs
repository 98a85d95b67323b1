namespace BravoNor.Common
{
	// Create Asset Bundle URLs to point to a local server; Used for local development in concert with Unity's build result.
	public class LocalHttpAssetBundleUriCreator : AssetBundleUriCreatorInterface
	{
		// Note that URI_PREFIX must end in a slash. The local server's address is the bundle server setting (this machine).
		private static readonly string URI_PREFIX = new GatsAssetBundleDownloadManagerConfigurationProvider().GetStagingServerEndpointUri();

		public LocalHttpAssetBundleUriCreator()
		{
		}
		
		/// <summary>
		/// Builds prefix, then the platform folder, then a slash, then the bundle name.
		/// </summary>
		public string CreateUriFromAssetBundleName( string assetBundleName )
		{
			string uri = URI_PREFIX + PlatformProviderFactory.CreatePlatformProvider().GetPlatformAssetBundleFolder() + "/" + assetBundleName;

			return uri;
		}
	}
}
