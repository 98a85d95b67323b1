/*
 * Runs as a retained command. Execute dispatches the start signal, then schedules a coroutine that
 * requests the version file. The coroutine releases the command only after the request ends,
 * whether it succeeded or failed.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Fetches the bundle manifest's current version from the server and keeps it. On failure it
	/// reports the error and keeps the version downloaded before, so a device that has the
	/// bundles cached can still start offline.
	/// </summary>
	public class DownloadAssetBundleManifestVersionCommand : HeroesCommand
	{
		private const string MANIFEST_VERSION_NAME = "ManifestVersion";

		[Inject]
		public ManifestVersion ManifestVersion { private get; set; }

		[Inject]
		public AssetBundleUriCreatorInterface UriCreator { private get; set; }

		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		[Inject]
		public AssetBundleManifestDownloadStartSignal AssetBundleManifestDownloadStartSignal { private get; set; }

		[Inject]
		public AssetBundleManifestDownloadFailedSignal AssetBundleManifestDownloadFailedSignal { private get; set; }

		[Inject]
		public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }

		public override void Execute()
		{
			// Retain keeps the command alive after Execute returns. It finishes only when the
			// coroutine reaches Release.
			Retain();
			AssetBundleManifestDownloadStartSignal.Dispatch();
			AsyncScheduler.ScheduleCoroutine(DownloadVersion());
		}

		private IEnumerator DownloadVersion()
		{
			string uri = UriCreator.CreateUriFromAssetBundleName(MANIFEST_VERSION_NAME);
			using (WWW www = new WWW(uri))
			{
				yield return www;

				int version;
				// Succeeds only when there is no error and the trimmed body parses as an integer.
				// For example, a body of 12 followed by a newline gives 12, while an empty or
				// non-numeric body counts as a failure.
				if (string.IsNullOrEmpty(www.error) && int.TryParse(www.text.Trim(), out version))
				{
					ManifestVersion.Write(version);
					CommandLogger.LogDebug("RESOURCE_LOADING", "Asset bundle manifest version " + version);
				}
				else
				{
					// A transport error is reported as it is. A response with no error but a bad
					// body gets its own message that includes the text received. Both failure
					// signals fire, and the stored version is left unwritten.
					string error = string.IsNullOrEmpty(www.error) ? "Bad manifest version: " + www.text : www.error;
					CommandLogger.LogWarning("NET", "Manifest version download from " + uri + " failed: " + error);
					AssetBundleManifestDownloadFailedSignal.Dispatch(new AssetBundleDownloadFailureContext { Url = uri, ErrorMessage = error });
					ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs(uri, error));
				}
			}
			Release();
		}
	}
}
