namespace BravoNor.Common.ReadingData
{
	/// <summary>
	/// The precacher about to run, and whether it reads from the streaming assets.
	/// </summary>
	public class AssetBundleDownloadBeginArgs
	{
		public bool LoadingFromStreamingAssets;

		public AssetBundlesPrecacher Precacher;
	}
}
