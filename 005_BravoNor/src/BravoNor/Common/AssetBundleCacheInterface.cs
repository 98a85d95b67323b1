using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The device's cache of downloaded bundles, by URI and version hash.
	/// </summary>
	public interface AssetBundleCacheInterface
	{
		bool IsVersionCached(string uri, Hash128 hash);
	}
}
