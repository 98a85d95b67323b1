/*
 * Both load methods build a new cached-bundle asset loader for the named bundle from the injected
 * cache, loader tracker, loaded-bundle directory and logger, then ask it for the asset. The async
 * path also passes the scheduler and hands the result to the callback.
 */
using System;
using BravoNor.Engine;

namespace BravoNor.Common
{
	/// <summary>
	/// Loads assets out of the cached bundles, loading each bundle's dependencies first.
	/// </summary>
	public class AssetBundleManager
	{
		[Inject]
		public AssetBundleCacheInterface AssetBundleCache { private get; set; }

		[Inject]
		public AssetBundleLoaderTrackerInterface AssetBundleLoaderTracker { private get; set; }

		[Inject]
		public LoadedAssetBundleDirectoryInterface LoadedAssetBundleDirectory { private get; set; }

		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public T LoadAsset<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
		{
			return CreateLoader(assetBundleName).LoadAsset<T>(assetName);
		}

		public void LoadAssetAsync<T>(string assetBundleName, string assetName, Action<T> callback) where T : UnityEngine.Object
		{
			CreateLoader(assetBundleName).LoadAssetAsync(assetName, AsyncScheduler, callback);
		}

		/// <summary>
		/// A new loader is made on every call, and none is kept between calls.
		/// </summary>
		private CachedAssetBundleAssetLoader CreateLoader(string assetBundleName)
		{
			return new CachedAssetBundleAssetLoader(assetBundleName, AssetBundleCache, AssetBundleLoaderTracker, LoadedAssetBundleDirectory, 0f, Logger);
		}
	}
}
