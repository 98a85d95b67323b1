/*
 * Maps an asset path to its bundle name through the manifest given to SetAssetPathsManifest.
 */
namespace BravoNor.Common
{
	public class AssetBundlePathProvider : AssetPathProviderInterface
	{
		private AssetPathsManifest AssetPathsManifest;

		public void SetAssetPathsManifest(AssetPathsManifest assetPathsManifest)
		{
			AssetPathsManifest = assetPathsManifest;
		}

		public string GetAssetBundleName(string path)
		{
			string assetBundleName;
			// Null is returned both before a manifest is set and for paths the manifest does not
			// list.
			if (AssetPathsManifest != null && AssetPathsManifest.AssetBundlesByPath.TryGetValue(path, out assetBundleName))
			{
				return assetBundleName;
			}
			return null;
		}
	}
}
