using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// A bundle's name (its path in the manifest) and the version hash to cache.
	/// </summary>
	public class AssetBundleInfo
	{
		public string AssetBundlePath { get; private set; }

		public Hash128 Hash { get; private set; }

		public AssetBundleInfo(string assetBundlePath, Hash128 hash)
		{
			AssetBundlePath = assetBundlePath;
			Hash = hash;
		}
	}
}
