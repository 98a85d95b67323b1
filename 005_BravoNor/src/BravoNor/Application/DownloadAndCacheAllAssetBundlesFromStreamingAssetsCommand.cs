/*
 * Precaches asset bundles from streaming assets, starting at once with no network check and
 * tolerating failed downloads.
 */
using BravoNor.Common;

namespace BravoNor.Application
{
	public class DownloadAndCacheAllAssetBundlesFromStreamingAssetsCommand : DownloadAndCacheAllAssetBundlesCommand
	{
		[Inject]
		public StreamingAssetsUriCreator StreamingAssetsUriCreator { private get; set; }	
	
		override public AssetBundleUriCreatorInterface UriCreator 
		{ 
			get 
			{ 
				return StreamingAssetsUriCreator;
			}

			// Assignments are ignored, so the injected streaming-assets creator is always the one
			// used.
			set
			{
				// Do Nothing
			}
		}

		public override bool LoadingFromStreamingAssets 
		{
			get 
			{
				return true;
			}
		}

		protected override void CheckAndStart()
		{
			StartPrecacher();
		}
	}
}
