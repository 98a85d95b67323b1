/*
 * Sends the content download events built by the download tracker, under the name
 * "AssetBundleDownload".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusAssetBundleDownloadEventCommand : SendCopernicusEventCommand<CopernicusAssetBundleDownloadEvent>
	{
		protected override string EventName
		{
			get { return "AssetBundleDownload"; }
		}
	}
}
