using System;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Reads a resource id as a place to load from: a path the asset-paths manifest puts in a
	/// bundle, or "bundle/asset" naming a bundle of the manifest, loads from that cached bundle;
	/// any other path loads from the app's resources.
	/// </summary>
	public class IdInterpreterLoader : ResourceLoader
	{
		[Inject]
		public UnityResourceLoader UnityResourceLoader { private get; set; }

		[Inject]
		public AssetBundleManager AssetBundleManager { private get; set; }

		[Inject]
		public AssetPathProviderInterface AssetPathProvider { private get; set; }

		[Inject]
		public AssetBundleHeap AssetBundleHeap { private get; set; }

		public T LoadResource<T>(string path) where T : UnityEngine.Object
		{
			string assetBundleName;
			string assetName;
			if (TryInterpret(path, out assetBundleName, out assetName))
			{
				return AssetBundleManager.LoadAsset<T>(assetBundleName, assetName);
			}
			return UnityResourceLoader.LoadResource<T>(path);
		}

		public void LoadResourceAsync<T>(string path, Action<T> onResourceLoaded) where T : UnityEngine.Object
		{
			string assetBundleName;
			string assetName;
			if (TryInterpret(path, out assetBundleName, out assetName))
			{
				AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, onResourceLoaded);
				return;
			}
			UnityResourceLoader.LoadResourceAsync(path, onResourceLoaded);
		}

		public AsyncOperation UnloadUnusedAssets()
		{
			return UnityResourceLoader.UnloadUnusedAssets();
		}

		private bool TryInterpret(string path, out string assetBundleName, out string assetName)
		{
			assetName = path.Substring(path.LastIndexOf('/') + 1);
			assetBundleName = AssetPathProvider.GetAssetBundleName(path);
			if (assetBundleName != null)
			{
				return true;
			}
			int split = path.LastIndexOf('/');
			if (split > 0 && AssetBundleHeap.ContainsAssetBundle(path.Substring(0, split).ToLowerInvariant()))
			{
				assetBundleName = path.Substring(0, split).ToLowerInvariant();
				return true;
			}
			return false;
		}
	}
}
