using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Every bundle the manifest lists, each with its manifest hash.
	/// </summary>
	public class ManifestAssetBundleInfosProvider : AssetBundleInfosProviderInterface
	{
		private readonly AssetBundleManifest Manifest;

		public ManifestAssetBundleInfosProvider(AssetBundleManifest manifest)
		{
			Manifest = manifest;
		}

		public IEnumerable<AssetBundleInfo> GetAssetBundleInfos()
		{
			return Manifest.GetAllAssetBundles().Select(bundlePath => new AssetBundleInfo(bundlePath, Manifest.GetAssetBundleHash(bundlePath)));
		}
	}
}
