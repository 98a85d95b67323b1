/*
 * Turns the four content-download signals into one kind of telemetry event and dispatches it on
 * SendCopernicusAssetBundleDownloadEventSignal. Each event carries a stage name. For the two
 * failure signals it also carries the failing URL, message and code. The listeners are added once,
 * after injection, so only a built instance hears the signals.
 */
using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Reports the content download's steps: the manifest download started or failed, a bundle
	/// download failed, every bundle cached.
	/// </summary>
	public class CopernicusAssetBundleDownloadTracker
	{
		[Inject] public AssetBundleManifestDownloadStartSignal ManifestDownloadStartSignal { private get; set; }
		[Inject] public AssetBundleManifestDownloadFailedSignal ManifestDownloadFailedSignal { private get; set; }
		[Inject] public AssetBundleDownloadFailedSignal DownloadFailedSignal { private get; set; }
		[Inject] public AssetBundleDownloadCompleteSignal DownloadCompleteSignal { private get; set; }
		[Inject] public SendCopernicusAssetBundleDownloadEventSignal SendCopernicusAssetBundleDownloadEventSignal { private get; set; }

		[PostConstruct]
		public void ListenToSignals()
		{
			ManifestDownloadStartSignal.AddListener(() => Send("ManifestDownloadStarted", null));
			ManifestDownloadFailedSignal.AddListener(failure => Send("ManifestDownloadFailed", failure));
			DownloadFailedSignal.AddListener(failure => Send("BundleDownloadFailed", failure));
			DownloadCompleteSignal.AddListener(() => Send("AllBundlesCached", null));
		}

		/// <summary>
		/// A null failure leaves Url, ErrorMessage and ErrorCode null. The (int?) cast gives both
		/// branches of the last conditional one nullable type.
		/// </summary>
		private void Send(string stage, AssetBundleDownloadFailureContext failure)
		{
			SendCopernicusAssetBundleDownloadEventSignal.Dispatch(new CopernicusAssetBundleDownloadEvent
			{
				Stage = stage,
				Url = failure != null ? failure.Url : null,
				ErrorMessage = failure != null ? failure.ErrorMessage : null,
				ErrorCode = failure != null ? failure.ErrorCode : (int?)null
			});
		}
	}
}
