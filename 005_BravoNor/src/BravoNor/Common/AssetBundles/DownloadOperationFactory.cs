/*
 * Creates cached bundle download operations for a uri and version hash. All of them share the
 * scheduler given at construction.
 */
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	public class DownloadOperationFactory
	{
		private readonly AsyncScheduler AsyncScheduler;

		public DownloadOperationFactory(AsyncScheduler asyncScheduler)
		{
			AsyncScheduler = asyncScheduler;
		}

		public IDownloadOperation Create(string uri, Hash128 versionHash)
		{
			return new CachedAssetBundleDownloadOperation(uri, versionHash, AsyncScheduler);
		}
	}
}
