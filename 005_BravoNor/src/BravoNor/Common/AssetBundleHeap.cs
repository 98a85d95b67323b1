using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Holds the bundle manifest for the loaders: which bundles exist.
	/// </summary>
	public class AssetBundleHeap
	{
		public AssetBundleManifest Manifest { get; set; }

		public bool ContainsAssetBundle(string assetBundleName)
		{
			return Manifest != null && System.Array.IndexOf(Manifest.GetAllAssetBundles(), assetBundleName) >= 0;
		}
	}
}
