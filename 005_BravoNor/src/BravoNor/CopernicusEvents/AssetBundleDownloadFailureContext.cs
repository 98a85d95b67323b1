/*
 * Payload for the download-failure signals: request URL, error text and numeric error code.
 */
namespace BravoNor.CopernicusEvents
{
    public class AssetBundleDownloadFailureContext
    {
        public string Url;
        public string ErrorMessage;
        public int ErrorCode;
    }
}
