/*
 * Gives AssetPathProvider an AssetPathsManifest for the manifest version on disk. Execute reads
 * the version and tries the local cache for it. Only on a cache miss does it download over HTTP,
 * write the raw text into the cache and reload it through the cache path, so a downloaded manifest
 * is parsed exactly like a cached one. Failures go to ManifestDownloadErrorSignal, and HTTP
 * failures also go to AssetBundleManifestDownloadFailedSignal. No completion signal is sent;
 * success shows only as SetAssetPathsManifest.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.Multiplayer.Networking;
using BravoNor.Utilities;
using System;
using System.IO;

namespace BravoNor.Game
{
	public class DownloadAssetPathsManifestCommand : HeroesCommand
	{
		[Inject]
		public ManifestVersion ManifestVersion { private get; set; }

		[Inject]
		public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }

		[Inject]
		public FileSystem FileSystem { private get; set; }

		[Inject]
		public FilePaths FilePaths { private get; set; }

		[Inject]
		public JsonClassDeserializationWrapper Deserializer { private get; set; }

		[Inject]
		public AssetPathProviderInterface AssetPathProvider { private get; set; }

		[Inject]
		public AssetBundleUriCreatorInterface UriCreator { private get; set; }

		[Inject]
		public HttpFactory HttpFactory { private get; set; }

		[Inject]
		public AssetBundleManifestDownloadFailedSignal AssetBundleManifestDownloadFailedSignal { private get; set; }

		public override void Execute()
		{
			int version;
			bool success = LoadManifestVersion(out version);
			if (!success)
			{
				ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs (string.Empty, "Failed to download manifest version"));
				return;
			}

			success = LoadAndSetAssetPathsManifestFromCache(version);
			if (!success)
			{
				DownloadAndCacheAssetPathsManifest(version);
			}
		}
		
		private bool LoadAndSetAssetPathsManifestFromCache(int version)
		{
			AssetPathsManifest assetPathsManifest = LoadAssetPathsManifestFromCache(version);
			if (assetPathsManifest == null)
			{
				return false;
			}

			AssetPathProvider.SetAssetPathsManifest(assetPathsManifest);
			return true;
		}

		private void DownloadAndCacheAssetPathsManifest(int version)
		{
			// Retain keeps the command alive until the HTTP callback. Each callback path calls
			// Release once; on failure that happens inside HandleWebRequestFailure, before the
			// early return.
			Retain();
			// The URI comes from the fixed bundle name AssetPathsManifest, not from version; the
			// version only selects the local cache folder and file.
			string assetPathsManifestUri = UriCreator.CreateUriFromAssetBundleName("AssetPathsManifest");
			IHttp http = HttpFactory.Create();
			http.Get(assetPathsManifestUri, (code, msg) => {
				HandleWebRequestComplete(version, assetPathsManifestUri, code, msg);
			});
		}

		private void HandleWebRequestComplete(int version, string uri, int responseCode, string text)
		{
			bool success = RequestSuccess(responseCode);
			if (!success)
			{
				HandleWebRequestFailure(uri, responseCode, text);
				return;
			}

			// Text that writes fine but does not deserialize reaches the second error branch, and
			// both branches send the same message.
			success = WriteAssetPathsManifestToCache(version, text);
			if (!success)
			{
				ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs (uri, "Couldn't cache asset bundle paths manifest"));
			}
			else
			{
				success = LoadAndSetAssetPathsManifestFromCache(version);
				if (!success)
				{
					ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs (uri, "Couldn't cache asset bundle paths manifest"));
				}
			}

			Release();
		}

		private void HandleWebRequestFailure(string uri, int errorCode, string message)
		{
			string errorMessage = string.Format("AssetPathsManifest failed to download from {0} with error: {1} - {2}", uri, errorCode, message);
			CommandLogger.LogWarning("NET", errorMessage);

			// This context carries the raw response text, while ManifestDownloadErrorSignal below
			// gets the formatted message with URI and code.
			AssetBundleManifestDownloadFailedSignal.Dispatch(new AssetBundleDownloadFailureContext
				{
					ErrorCode = errorCode,
					ErrorMessage = message,
					Url = uri
				}
			);

			ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs (uri, errorMessage));
			Release();
		}

		private bool RequestSuccess(int responseCode)
		{
			// Any 2xx counts: 200 and 204 pass, while 199 and 304 fail.
			return (200 <= responseCode) && (responseCode < 300);
		}

		/// <summary>
		/// Only FileNotFoundException becomes false, with -1 assigned because an out parameter must
		/// be set. Any other exception from Read propagates out of Execute.
		/// </summary>
		private bool LoadManifestVersion(out int outVersion)
		{
			try
			{
				outVersion = ManifestVersion.Read();
				return true;
			}
			catch (FileNotFoundException)
			{
				outVersion = -1;
				return false;
			}
		}


		/// <summary>
		/// Any exception, or deserializer output that is not an AssetPathsManifest (the as cast
		/// yields null), comes back as null and counts as a cache miss.
		/// </summary>
		private AssetPathsManifest LoadAssetPathsManifestFromCache(int version)
		{
			string path = FilePaths.GetAssetBundlePathsManifestLocalCachePath(version);

			try
			{
				string assetBundlePathsManifestText = FileSystem.LoadFile(path);
				Type cachedType = typeof(AssetPathsManifest);
				AssetPathsManifest assetPathsManifest = Deserializer.Deserialize(cachedType, assetBundlePathsManifestText) as AssetPathsManifest;
				return assetPathsManifest;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The version's folder is created before the file is written. Any exception is logged with
		/// the version and path and returns false.
		/// </summary>
		private bool WriteAssetPathsManifestToCache(int version, string text)
		{
			string directoryPath = FilePaths.GetAssetBundlePathsManifestLocalCacheFolder(version);
			string filePath = FilePaths.GetAssetBundlePathsManifestLocalCachePath(version);

			try
			{
				FileSystem.CreateDirectory(directoryPath);
				FileSystem.WriteAllTextToFile(filePath, text);
				return true;
			}
			catch (Exception e)
			{
				CommandLogger.LogError("RESOURCE_LOADING", "Couldn't cache asset bundle paths manifest version " + version +" to disk at path " + filePath + ", exception: " + e.Message);
				return false;
			}
		}
	}
}
