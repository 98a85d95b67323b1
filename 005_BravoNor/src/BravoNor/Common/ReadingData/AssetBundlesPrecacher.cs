/*
 * Call PrepareAssetBundlesDownloadQueue before StartPrecachingNeededAssetBundles. Preparing queues
 * one operation per uncached bundle and subscribes to each one's completion. Starting hooks the
 * queue's Finished event, starts the queue and, unless it has already finished, schedules a
 * coroutine that updates it every frame. The queue's statistics pass unchanged to
 * AllDownloadsComplete.
 */
using System;
using System.Collections;
using BravoNor.Application;
using BravoNor.Common.AssetBundles;

namespace BravoNor.Common.ReadingData
{
	/// <summary>
	/// Downloads into the cache every bundle of the info provider whose version is not cached
	/// yet. DownloadError is raised for each bundle that fails, AllDownloadsComplete once all
	/// have ended.
	/// </summary>
	public class AssetBundlesPrecacher
	{
		private readonly AsyncScheduler AsyncScheduler;
		private readonly DownloadOperationFactory DownloadOperationFactory;
		private readonly AssetBundleInfosProviderInterface AssetBundleInfosProvider;
		private readonly AssetBundleUriCreatorInterface UriCreator;
		private readonly AssetBundleCacheInterface AssetBundleCache;
		private readonly DownloadQueue DownloadQueue;

		public event EventHandler<AssetBundleDownloadErrorEventArgs> DownloadError;

		public event EventHandler<DownloadsFinishedEventArgs> AllDownloadsComplete;

		public AssetBundlesPrecacher(AsyncScheduler asyncScheduler, DownloadOperationFactory downloadOperationFactory,
			AssetBundleInfosProviderInterface assetBundleInfosProvider, AssetBundleUriCreatorInterface uriCreator,
			AssetBundleCacheInterface assetBundleCache, DownloadQueue downloadQueue)
		{
			AsyncScheduler = asyncScheduler;
			DownloadOperationFactory = downloadOperationFactory;
			AssetBundleInfosProvider = assetBundleInfosProvider;
			UriCreator = uriCreator;
			AssetBundleCache = assetBundleCache;
			DownloadQueue = downloadQueue;
		}

		/// <summary>
		/// The number of bundles to download; known once the queue is prepared.
		/// </summary>
		public int TotalDownloadCount
		{
			// Bundles already cached never enter the queue, so they are not counted here.
			get { return DownloadQueue.Count; }
		}

		public int FinishedDownloadCount
		{
			// Successes and failures both count. With 10 queued, 7 succeeded and 1 failed, this
			// reads 8.
			get { return DownloadQueue.SuccessfulDownloadsCount + DownloadQueue.FailedDownloadsCount; }
		}

		public void PrepareAssetBundlesDownloadQueue()
		{
			foreach (AssetBundleInfo info in AssetBundleInfosProvider.GetAssetBundleInfos())
			{
				string uri = UriCreator.CreateUriFromAssetBundleName(info.AssetBundlePath);
				// A bundle is skipped only when this exact hash is cached for its uri.
				if (AssetBundleCache.IsVersionCached(uri, info.Hash))
				{
					continue;
				}
				IDownloadOperation operation = DownloadOperationFactory.Create(uri, info.Hash);
				operation.DownloadCached += OnDownloadCached;
				DownloadQueue.AddDownloadOperation(operation);
			}
		}

		public void StartPrecachingNeededAssetBundles()
		{
			// The handler is attached before starting because an empty queue finishes, and raises
			// Finished, inside StartDownloads.
			DownloadQueue.Finished += OnQueueFinished;
			DownloadQueue.StartDownloads();
			if (!DownloadQueue.IsFinished)
			{
				AsyncScheduler.ScheduleCoroutine(UpdateQueue());
			}
		}

		private IEnumerator UpdateQueue()
		{
			// The coroutine yields before each Update, since StartDownloads has just run one. It
			// ends once the queue reports finished.
			while (!DownloadQueue.IsFinished)
			{
				yield return null;
				DownloadQueue.Update();
			}
		}

		private void OnDownloadCached(object sender, CachingCompleteEventArgs args)
		{
			// Successful downloads raise nothing here and show only in the final counts.
			if (args.Error != null && DownloadError != null)
			{
				DownloadError(this, new AssetBundleDownloadErrorEventArgs(args.Uri, args.Error));
			}
		}

		private void OnQueueFinished(object sender, DownloadsFinishedEventArgs args)
		{
			if (AllDownloadsComplete != null)
			{
				AllDownloadsComplete(this, args);
			}
		}
	}
}
