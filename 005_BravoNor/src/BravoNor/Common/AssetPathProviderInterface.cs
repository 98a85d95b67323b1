namespace BravoNor.Common
{
	public interface AssetPathProviderInterface
	{
		void SetAssetPathsManifest(AssetPathsManifest assetPathsManifest);

		/// <summary>
		/// The bundle holding the resource at path, or null when it is not in a bundle.
		/// </summary>
		string GetAssetBundleName(string path);
	}
}
