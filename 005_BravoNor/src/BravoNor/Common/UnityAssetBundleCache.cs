/*
 * Answers whether a bundle version is cached by asking the engine's Caching API.
 */
using UnityEngine;

namespace BravoNor.Common
{
	public class UnityAssetBundleCache : AssetBundleCacheInterface
	{
		public bool IsVersionCached(string uri, Hash128 hash)
		{
			return Caching.IsVersionCached(uri, hash);
		}
	}
}
