/*
 * Starts cached asset bundle download operations while capping how many run at once, and holds the
 * rest in a first-in, first-out pending list. StartDownloadOperation requires the manifest to be
 * loaded, skips bundles already in the loaded directory, and otherwise either starts the operation
 * or queues it. Each completion removes the finished operation and starts pending ones until the
 * configured cap is reached again.
 */
using BravoNor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	public class AssetBundleDownloadManager : AssetBundleDownloadManagerInterface
	{
		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		[Inject]
		public LoadedAssetBundleDirectoryInterface LoadedAssetBundleDirectory { private get; set; }

		[Inject]
		public AssetBundleDownloadManagerConfigurationProviderInterface DownloadConfiguration { private get; set; }
		
		/// <summary>
		/// Operations currently running; the count stays at or below the configured maximum.
		/// </summary>
		private readonly List<IDownloadOperation> DownloadOperations;

		/// <summary>
		/// Operations waiting for a free slot, started oldest first.
		/// </summary>
		private readonly List<IDownloadOperation> PendingDownloadOperations;

		public AssetBundleDownloadManager()
		{
			DownloadOperations = new List<IDownloadOperation>();
			PendingDownloadOperations = new List<IDownloadOperation>();
		}

		public IDownloadOperation StartDownloadOperation( string url, Hash128 versionHash, Action callback = null )
		{
			CachedAssetBundleDownloadOperation operation = new CachedAssetBundleDownloadOperation( url, versionHash, AsyncScheduler );

			if ( LoadedAssetBundleDirectory.Manifest == null )
			{
				throw new InvalidOperationException( "Cannot begin an asset bundle download operation without first downloading the manifest." );
			}

			bool cacheContainsThis = CacheAlreadyContainsThisItem( url, versionHash );

			// In this case the operation is returned without being started, and the callback runs
			// immediately.
			if( cacheContainsThis ) 
			{
				Debug.LogWarning( "Requested a download of an item already in the cache (this should not happen): " + url );

				if( callback != null )
				{
					callback();
				}

				return operation;
			}

			// The manager's handler is added before the caller's callback, so the slot is freed
			// before that callback runs.
			operation.DownloadCached += OnBundleDownloadAndCacheOperationComplete;

			if( callback != null )
			{
				operation.DownloadCached += ( sender, args ) => { callback(); };			
			}

			if( DownloadOperations.Count < DownloadConfiguration.GetMaximumSimultaneousDownloads() ) 
			{
				DownloadOperations.Add( operation );
				operation.Start();
			}
			else 
			{
				PendingDownloadOperations.Add( operation );
			}

			return operation;
		}

		private void OnBundleDownloadAndCacheOperationComplete( object sender, CachingCompleteEventArgs args )
		{
			IDownloadOperation operation = sender as IDownloadOperation;

			if ( operation == null )
			{
				throw new ArgumentException( "sender is not an AssetBundleDownloadOperation, or is null." );
			}

			DownloadOperations.Remove( operation );

			int maxDownloads = DownloadConfiguration.GetMaximumSimultaneousDownloads();
			// Example: with a maximum of 3, 3 running and 2 pending, one completion leaves 2
			// running, starts one pending to reach 3, and stops with 1 still pending.
			if( DownloadOperations.Count < maxDownloads && PendingDownloadOperations.Count > 0 ) 
			{
				while( true ) 
				{
					IDownloadOperation pendingDownload = PendingDownloadOperations[ 0 ];

					DownloadOperations.Add( pendingDownload );
					PendingDownloadOperations.RemoveAt( 0 );
					
					pendingDownload.Start();
					
					if( DownloadOperations.Count >= maxDownloads || PendingDownloadOperations.Count == 0 ) 
					{
						break;
					}
				}
			}
		}

		private bool CacheAlreadyContainsThisItem( string url, Hash128 hash )
		{
			return LoadedAssetBundleDirectory.ContainsItem( url );
		}
	}
}
