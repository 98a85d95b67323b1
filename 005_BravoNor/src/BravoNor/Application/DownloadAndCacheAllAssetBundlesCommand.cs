/*
 * Builds an asset bundle precacher from the loaded manifest, announces it, and runs it while the
 * command is retained, ending in Fail or Release depending on the download results. Execute
 * retains the command. PrepareAssetBundlesDownloadProcess wires a download queue, an operation
 * factory, an info provider, the URI creator and the cache into the precacher. The subclass's
 * CheckAndStart then decides when StartPrecacher runs. The precacher's error and completion events
 * report back to this command; for streaming-asset loads, errors are not signalled and the command
 * releases even when downloads failed.
 */
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.Common.ReadingData;
using BravoNor.CopernicusEvents;
using System;
using UnityEngine;

namespace BravoNor.Application
{
	public abstract class DownloadAndCacheAllAssetBundlesCommand : HeroesCommand
	{
		[Inject]
		public LoadedAssetBundleDirectoryInterface LoadedAssetBundleDirectory { private get; set; }

		[Inject]
		public AssetBundleCacheInterface AssetBundleCache { private get; set; }

		[Inject]
		public AssetBundleDownloadManagerConfigurationProviderInterface DownloadConfiguration { private get; set; }

		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		[Inject]
		public AssetBundleDownloadBeginSignal AssetBundleDownloadBeginSignal { private get; set; }

		[Inject]
		public AssetBundleDownloadFailedSignal AssetBundleDownloadFailedSignal { private get; set; }
		
		[Inject]
		public AllAssetBundleDownloadsFinishedSignal AllAssetBundleDownloadsFinishedSignal { private get; set; }

		/// <summary>
		/// Supplied by each subclass; it decides where the precacher fetches bundles from.
		/// </summary>
		abstract public AssetBundleUriCreatorInterface UriCreator { get; set; }

		/// <summary>
		/// When true, per-download errors are not signalled and failed downloads do not fail the
		/// command.
		/// </summary>
		abstract public bool LoadingFromStreamingAssets { get; }

		/// <summary>
		/// Created in PrepareAssetBundlesDownloadProcess, so StartPrecacher must not run before
		/// Execute has built it.
		/// </summary>
		protected AssetBundlesPrecacher BundlesPrecacher;
		
		public override void Execute()
		{
			// Retained because downloads finish asynchronously; the command ends in
			// OnAssetBundlesDownloadComplete through Fail or Release.
			Retain();
			PrepareAssetBundlesDownloadProcess();
			// Runs after preparation so subclasses can read the precacher's TotalDownloadCount.
			CheckAndStart();
		}

		private void PrepareAssetBundlesDownloadProcess()
		{
			AssetBundleManifest manifest = LoadedAssetBundleDirectory.Manifest;
			AssetBundleInfosProviderInterface assetBundleInfoProvider;
			DefineReader defineReader = DefineReader.GetInstance();
			// With bundled assets enabled, every bundle in the manifest is considered; otherwise
			// only the configs-only provider's subset is.
			if (defineReader.IsBundledAssetsEnabled()) 
			{
				assetBundleInfoProvider = new ManifestAssetBundleInfosProvider(manifest);
			} 
			else 
			{
				assetBundleInfoProvider = new ConfigsOnlyAssetBundleInfosProvider(manifest);
			}

			DownloadQueue downloadQueue = new DownloadQueue(DownloadConfiguration.GetMaximumSimultaneousDownloads());
			DownloadOperationFactory opFactory = new DownloadOperationFactory(AsyncScheduler);

			BundlesPrecacher = new AssetBundlesPrecacher(
				AsyncScheduler, 
				opFactory, 
				assetBundleInfoProvider,
				UriCreator, 
				AssetBundleCache, 
				downloadQueue);

			AssetBundleDownloadBeginArgs signalArg = new AssetBundleDownloadBeginArgs()
			{
				LoadingFromStreamingAssets = LoadingFromStreamingAssets,
				Precacher = BundlesPrecacher
			};

			// Listeners receive the precacher itself before any download starts, so they can
			// follow its progress.
			AssetBundleDownloadBeginSignal.Dispatch(signalArg);

			// Handlers are attached before the queue is built or started, so no error or
			// completion event is missed.
			BundlesPrecacher.DownloadError += OnAssetBundleDownloadError;
			BundlesPrecacher.AllDownloadsComplete += OnAssetBundlesDownloadComplete;

			// Builds the queue now, so TotalDownloadCount is already known when CheckAndStart
			// runs.
			BundlesPrecacher.PrepareAssetBundlesDownloadQueue();
		}
		
		abstract protected void CheckAndStart();

		protected void StartPrecacher()
		{
			BundlesPrecacher.StartPrecachingNeededAssetBundles();
		}

		private void OnAssetBundleDownloadError( object sender, AssetBundleDownloadErrorEventArgs e )
		{
			if (!LoadingFromStreamingAssets) 
			{
				AssetBundleDownloadFailedSignal.Dispatch(new AssetBundleDownloadFailureContext(){ErrorMessage = e.ErrorMessage, Url = e.Uri});
			} 
		}

		// This is called when download is complete.
		private void OnAssetBundlesDownloadComplete( object sender, DownloadsFinishedEventArgs e )
		{
			// Example: a server run with 5 successes and 1 failure fails the command, while a
			// streaming-assets run with the same counts still releases it.
			if ( !LoadingFromStreamingAssets && e.DownloadStatistics.FailedDownloadCount != 0 )
			{
				//error occured and we will not proceed to the next scene as we did not download all the asset bundles
				Fail();
			}
			else 
			{
				if( !LoadingFromStreamingAssets )
				{
					// Reports the successful count; the second argument is always zero here.
					AllAssetBundleDownloadsFinishedSignal.Dispatch( e.DownloadStatistics.SuccessfulDownloadCount, 0 );
				}
				
				Release();
			}
		}

		/// <summary>
		/// Combines every bundle's hash code with XOR and formats the result as lowercase hex; for
		/// example, codes 0x0F and 0xF0 give "ff". Order does not matter, and two identical codes
		/// cancel each other out.
		/// </summary>
		private string GetReallyBadTentativeAssetBundlePatchVersion()
		{
			// We need to delta bundle patch versions
			AssetBundleManifest manifest = LoadedAssetBundleDirectory.Manifest;
			var allBundles = manifest.GetAllAssetBundles();

			int count = 0;
			foreach( string currentBundlePath in allBundles ) 
			{
				count ^= manifest.GetAssetBundleHash( currentBundlePath ).GetHashCode();
			}

			return count.ToString( "x" );
		}
	}
}
