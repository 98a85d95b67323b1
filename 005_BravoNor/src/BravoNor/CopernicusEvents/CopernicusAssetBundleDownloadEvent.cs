namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A step of the content download: its stage, and for a failure the URL and the error.
	/// </summary>
	public class CopernicusAssetBundleDownloadEvent
	{
		public string Stage;
		public string Url;
		public string ErrorMessage;
		public int? ErrorCode;
	}
}
