/*
 * Tracks which asset bundle URLs have a load in progress.
 */
namespace BravoNor.Common {

	public interface AssetBundleLoaderTrackerInterface {

		bool IsAssetBundleLoadInProgress(string url);

		void TrackAssetBundleLoad(string url);

		void StopTrackingLoadedAssetBundle(string url);
	}
}
