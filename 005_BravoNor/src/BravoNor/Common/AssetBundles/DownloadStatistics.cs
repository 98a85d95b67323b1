namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// How many downloads of a queue succeeded and failed.
	/// </summary>
	public class DownloadStatistics
	{
		public int SuccessfulDownloadCount { get; private set; }

		public int FailedDownloadCount { get; private set; }

		public DownloadStatistics(int successfulDownloadCount, int failedDownloadCount)
		{
			SuccessfulDownloadCount = successfulDownloadCount;
			FailedDownloadCount = failedDownloadCount;
		}
	}
}
