/*
 * Start schedules one coroutine. The coroutine loads the bundle for the version hash from the
 * cache or downloads it, records any error and marks the operation done. It then raises
 * DownloadCached with the uri and error.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// Downloads one bundle version into the device's bundle cache, over frames.
	/// </summary>
	public class CachedAssetBundleDownloadOperation : IDownloadOperation
	{
		private readonly Hash128 VersionHash;
		private readonly AsyncScheduler AsyncScheduler;

		public string Uri { get; private set; }

		public bool IsStarted { get; private set; }

		public bool IsDone { get; private set; }

		public string Error { get; private set; }

		public event EventHandler<CachingCompleteEventArgs> DownloadCached;

		public CachedAssetBundleDownloadOperation(string uri, Hash128 versionHash, AsyncScheduler asyncScheduler)
		{
			Uri = uri;
			VersionHash = versionHash;
			AsyncScheduler = asyncScheduler;
		}

		public void Start()
		{
			// Later Start calls do nothing, so the download is never scheduled twice.
			if (IsStarted)
			{
				return;
			}
			IsStarted = true;
			AsyncScheduler.ScheduleCoroutine(DownloadAndCache());
		}

		private IEnumerator DownloadAndCache()
		{
			Debug.Log("Downloading asset bundle " + Uri);
			using (WWW www = WWW.LoadFromCacheOrDownload(Uri, VersionHash))
			{
				yield return www;
				// An empty error string is stored as null, so callers can treat Error == null as
				// success.
				Error = string.IsNullOrEmpty(www.error) ? null : www.error;
			}
			if (Error == null)
			{
				Debug.Log("Cached asset bundle " + Uri + " (" + VersionHash + ")");
			}
			else
			{
				Debug.LogWarning("Asset bundle download failed: " + Uri + ": " + Error);
			}
			// IsDone is set before the event is raised, so handlers already see the operation as
			// finished.
			IsDone = true;
			if (DownloadCached != null)
			{
				DownloadCached(this, new CachingCompleteEventArgs(Uri, Error));
			}
		}
	}
}
