using System.IO;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Where the game keeps its files under the persistent data folder.
	/// </summary>
	public class FilePaths
	{
		public string GetAssetBundlePathsManifestLocalCacheFolder(int version)
		{
			return Path.Combine(UnityEngine.Application.persistentDataPath, "AssetBundles", version.ToString());
		}

		public string GetAssetBundlePathsManifestLocalCachePath(int version)
		{
			return Path.Combine(GetAssetBundlePathsManifestLocalCacheFolder(version), "AssetPathsManifest");
		}
	}
}
