/*
 * Signal dispatched with an AssetBundleDownloadFailureContext describing a failed bundle download.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    public class AssetBundleDownloadFailedSignal : Signal<AssetBundleDownloadFailureContext>
    {
        public AssetBundleDownloadFailedSignal() : base() { }
    }
}
