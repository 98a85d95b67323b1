using System.Collections;
using BravoNor.Application;
using BravoNor.Common;
using UnityEngine;


namespace BravoNor.Game
{
	public class LoadAssetBundlesManifestCommand : HeroesCommand
	{
		private const string UNITY_ASSET_BUNDLE_MANIFEST_RESERVED_NAME = "AssetBundleManifest";

		[Inject]
		public LoadedAssetBundleDirectoryInterface LoadedAssetBundleCache { private get; set; }

		[Inject]
		public AssetBundleHeap AssetBundleHeap { private get; set; }

		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		[Inject]
		public AssetBundleUriCreatorInterface UriCreator { private get; set; }

		[Inject]
		public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }

        [Inject]
        public ManifestDownloadCompleteSignal ManifestDownloadCompleteSignal { private get; set; }

        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }
        
		public override void Execute()
		{
			Retain();
			AsyncScheduler.ScheduleCoroutine(LoadCachedManifestBundle());
		}

		private IEnumerator LoadCachedManifestBundle()
		{
			int version;
			try
			{
				version = ManifestVersion.Read();
			}
			catch (System.IO.FileNotFoundException)
			{
				ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs (string.Empty, "Failed to download manifest version"));
				Release();
				yield break;
			}

			// The lowercased platform asset bundle folder name serves as the bundle name in the
			// URI.
			string platform = PlatformProviderFactory.CreatePlatformProvider().GetPlatformAssetBundleFolder().ToLowerInvariant();
			string uri = UriCreator.CreateUriFromAssetBundleName(platform);

			// Unity returns the cached bundle when one with this URI and version is cached and
			// downloads it otherwise, so a new version number forces a fresh download.
			using (WWW www = WWW.LoadFromCacheOrDownload(uri, version))
			{
				yield return www;

				if (!string.IsNullOrEmpty(www.error))
				{
					ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs (uri, www.error));
					Release();
					yield break;
				}

				AssetBundle bundle = www.assetBundle;

				if (!www.isDone)
				{
				    UnityEngine.Debug.LogWarning("Download is not done!  This should not happen.");
				}

                AssetBundleManifest manifest = bundle.LoadAsset<AssetBundleManifest>(UNITY_ASSET_BUNDLE_MANIFEST_RESERVED_NAME);
				LoadedAssetBundleCache.Manifest = manifest;
                AssetBundleHeap.Manifest = manifest;

                ManifestDownloadCompleteSignal.Dispatch();
			}

			Release();
		}
	}
}
