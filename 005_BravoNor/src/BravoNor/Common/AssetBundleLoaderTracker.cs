/*
 * Records which asset bundle URLs have a load in progress, so concurrent loaders of the same URL
 * can wait for each other.
 */
using System;
using System.Collections.Generic;


namespace BravoNor.Common
{
	public class AssetBundleLoaderTracker : AssetBundleLoaderTrackerInterface
	{
		/// <summary>
		/// URLs compare exactly, so URLs that differ only in case count as different bundles.
		/// </summary>
		private readonly List<string> AssetBundlesLoading;
		
		public AssetBundleLoaderTracker()
		{
			AssetBundlesLoading = new List<string>();
		}
		
		public bool IsAssetBundleLoadInProgress( string url )
		{
			return AssetBundlesLoading.Contains( url );
		}
		
		public void TrackAssetBundleLoad( string url )
		{
			if( AssetBundlesLoading.Contains( url ) )
			{
				// Tracking a URL twice is an error, so callers wait on IsAssetBundleLoadInProgress
				// first.
				throw new InvalidOperationException( "Asset bundle specified is already being tracked: " + url );
			}
			
			AssetBundlesLoading.Add( url );
		}
		
		public void StopTrackingLoadedAssetBundle( string url )
		{
			if( !AssetBundlesLoading.Contains( url ) )
			{
				throw new InvalidOperationException( "Asset bundle specified is not being tracked: " + url );
			}
			
			AssetBundlesLoading.Remove( url );
		}
	}
}
