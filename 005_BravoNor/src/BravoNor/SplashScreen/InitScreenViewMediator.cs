/*
 * Mediates the init screen's bundle download UI. It tracks the precacher handed in by the begin
 * signal, polls its counts every frame to draw the bar and the finished/total text, and reacts to
 * the complete and error signals. The Precacher field marks the download being shown, and
 * replacing or clearing it stops the old polling loop. ManifestDownloadFailed decides which retry
 * signal the single retry button sends.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.Common.ReadingData;
using strange.extensions.mediation.impl;

namespace BravoNor.SplashScreen
{
	/// <summary>
	/// Shows the bundle downloads on the init screen: progress while a precacher runs, the tapping
	/// game while the server download runs, and, when a manifest download fails or the server
	/// download ends with failures, the retry button, which asks for that download again.
	/// </summary>
	public class InitScreenViewMediator : Mediator
	{
		[Inject]
		public InitScreenView View { private get; set; }

		[Inject]
		public AssetBundleDownloadBeginSignal AssetBundleDownloadBeginSignal { private get; set; }

		[Inject]
		public AssetBundleDownloadCompleteSignal AssetBundleDownloadCompleteSignal { private get; set; }

		[Inject]
		public RetryAssetBundleDownloadSignal RetryAssetBundleDownloadSignal { private get; set; }

		[Inject]
		public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }

		[Inject]
		public RetryManifestDownloadSignal RetryManifestDownloadSignal { private get; set; }

		private AssetBundlesPrecacher Precacher;

		private bool ManifestDownloadFailed;

		public override void OnRegister()
		{
			// Everything starts hidden and blank; only a failure or a server download turns these
			// elements on.
			View.RetryButton.gameObject.SetActive(false);
			View.MiniGame.gameObject.SetActive(false);
			View.StatusText.text = string.Empty;
			AssetBundleDownloadBeginSignal.AddListener(OnDownloadBegin);
			AssetBundleDownloadCompleteSignal.AddListener(OnDownloadComplete);
			ManifestDownloadErrorSignal.AddListener(OnManifestDownloadError);
			View.RetryButton.TapSignal.AddListener(OnRetryTapped);
		}

		public override void OnRemove()
		{
			// Removes the same handlers that OnRegister added, so the signals stop calling into
			// this mediator once it is gone.
			AssetBundleDownloadBeginSignal.RemoveListener(OnDownloadBegin);
			AssetBundleDownloadCompleteSignal.RemoveListener(OnDownloadComplete);
			ManifestDownloadErrorSignal.RemoveListener(OnManifestDownloadError);
			View.RetryButton.TapSignal.RemoveListener(OnRetryTapped);
		}

		private void OnDownloadBegin(AssetBundleDownloadBeginArgs args)
		{
			Precacher = args.Precacher;
			// Only server downloads report their end here, so failure counts and the retry button
			// never come from a streaming-assets load.
			if (!args.LoadingFromStreamingAssets)
			{
				Precacher.AllDownloadsComplete += OnServerDownloadsComplete;
			}
			StartCoroutine(ShowProgress(Precacher, args.LoadingFromStreamingAssets));
		}

		/// <summary>
		/// The queue is filled after the begin signal, so progress is read from the next frame on.
		/// </summary>
		private IEnumerator ShowProgress(AssetBundlesPrecacher precacher, bool loadingFromStreamingAssets)
		{
			yield return null;
			if (!loadingFromStreamingAssets && precacher.TotalDownloadCount > 0)
			{
				View.MiniGame.ShowGame();
			}
			// The loop stops when a newer begin has replaced the precacher, when
			// OnDownloadComplete has cleared it, or when every download has finished.
			while (precacher == Precacher && precacher.FinishedDownloadCount < precacher.TotalDownloadCount)
			{
				UpdateProgress(precacher);
				yield return null;
			}
		}

		private void UpdateProgress(AssetBundlesPrecacher precacher)
		{
			// For example, 3 of 12 finished gives 0.25; an empty queue counts as a full bar rather
			// than dividing by zero.
			float fill = precacher.TotalDownloadCount == 0 ? 1f : (float)precacher.FinishedDownloadCount / precacher.TotalDownloadCount;
			View.ProgressBar.SetFillPercentage(fill);
			View.StatusText.text = precacher.FinishedDownloadCount + "/" + precacher.TotalDownloadCount;
		}

		private void OnServerDownloadsComplete(object sender, DownloadsFinishedEventArgs args)
		{
			((AssetBundlesPrecacher)sender).AllDownloadsComplete -= OnServerDownloadsComplete;
			UpdateProgress(Precacher);
			if (View.MiniGame.gameObject.activeSelf)
			{
				View.MiniGame.HideGame();
			}
			// With no failures the text stays at finished/total; with 2 failures it reads "2
			// failed" and the retry button appears.
			if (args.DownloadStatistics.FailedDownloadCount > 0)
			{
				View.StatusText.text = args.DownloadStatistics.FailedDownloadCount + " failed";
				View.RetryButton.gameObject.SetActive(true);
			}
		}

		private void OnManifestDownloadError(AssetBundleDownloadErrorEventArgs args)
		{
			ManifestDownloadFailed = true;
			View.RetryButton.gameObject.SetActive(true);
		}

		private void OnRetryTapped()
		{
			View.RetryButton.gameObject.SetActive(false);
			// A manifest failure takes precedence over a bundle retry. The flag is cleared before
			// dispatching, so the next tap asks for bundles unless another manifest error arrives.
			if (ManifestDownloadFailed)
			{
				ManifestDownloadFailed = false;
				RetryManifestDownloadSignal.Dispatch();
				return;
			}
			RetryAssetBundleDownloadSignal.Dispatch();
		}

		private void OnDownloadComplete()
		{
			Precacher = null;
			View.ProgressBar.SetFillPercentage(1f);
			View.StatusText.text = string.Empty;
		}
	}
}
