/*
 * Lists only those manifest bundles whose path contains "soundbanks/", each paired with its
 * manifest hash.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BravoNor.Common
{
	public class ConfigsOnlyAssetBundleInfosProvider : AssetBundleInfosProviderInterface
	{
		private readonly AssetBundleManifest Manifest;

		public ConfigsOnlyAssetBundleInfosProvider( AssetBundleManifest manifest )
		{
			Manifest = manifest;
		}

		public IEnumerable<AssetBundleInfo> GetAssetBundleInfos()
		{
			// The query is deferred and re-reads the manifest on each enumeration; for example,
			// "audio/soundbanks/music" is kept.
			IEnumerable<AssetBundleInfo> infos = Manifest.GetAllAssetBundles()
				.Where( bundlePath => bundlePath.Contains( "soundbanks/" ) )
				.Select( bundlePath => new AssetBundleInfo( bundlePath, GetAssetBundleHash( bundlePath ) ) );

			return infos;
		}

		private Hash128 GetAssetBundleHash( string assetBundlePath )
		{
			return Manifest.GetAssetBundleHash( assetBundlePath );
		}
	}
}
